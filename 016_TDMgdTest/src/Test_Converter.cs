/*
 * Checks the static formatting and parsing routines of Teigha.Runtime.Converter against fixed
 * expected strings and numbers. Angles in radians are turned into strings, distances into strings,
 * and strings back into distances, each by passing a raw integer cast to AngularUnitFormat or
 * DistanceUnitFormat plus a precision. Every case reuses the single `res` or `db` variable and
 * checks the result at once with Assert from TestCore, so each check stands alone and the order of
 * cases does not matter. The parse-failure cases rely on Teigha.Runtime.Exception and inspect its
 * ErrorStatus.
 */
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using System;

namespace TD_MgdTest
{
    partial class Test : TestCore
    {
        /// <summary>
        /// Runs every angle, distance and parse expectation in one pass. The cases cover default
        /// overloads, out-of-range format values, negative and zero inputs, precision from negative
        /// up to 10, rounding that carries into the next unit, and malformed text for the parser.
        /// </summary>
        public void Converter_Test()
        {
            string res;

            // With no format or precision, 3 radians is 3 × 180/π ≈ 171.887 degrees, and the
            // expected "172" shows the default rounds to whole degrees.
            res = Teigha.Runtime.Converter.AngleToString(3);
            Assert(res == "172");

            // 3.1 radians ≈ 177.617 degrees, which rounds up to "178" at the default precision.
            res = Teigha.Runtime.Converter.AngleToString(3.1);
            Assert(res == "178");

            // An enum value of -1 is outside the declared range, yet the expected result matches
            // the one for format 0 in the next case, so the test requires the out-of-range value
            // to be accepted rather than rejected.
            res = Teigha.Runtime.Converter.AngleToString(3, (AngularUnitFormat)(-1), 3);
            Assert(res == "171.887");

            res = Teigha.Runtime.Converter.AngleToString(3, (AngularUnitFormat)0, 3);
            Assert(res == "171.887");

            // Negative angles are wrapped into one full turn: -3 radians ≈ -171.887 degrees, plus
            // 360 gives 188.113, shown as "188".
            res = Teigha.Runtime.Converter.AngleToString(-3);
            Assert(res == "188");

            // -6.30064 radians is about -361.00008 degrees, which wraps to about 358.99992. At
            // precision 3 that rounds to 359.000, and the expected "359" shows that trailing zeros
            // are trimmed.
            res = Teigha.Runtime.Converter.AngleToString(-6.30064, (AngularUnitFormat)0, 3);
            Assert(res == "359");

            // The expected "0" requires the helper's result for 360 to wrap to zero, not print as
            // a full turn.
            res = Teigha.Runtime.Converter.AngleToString(QualenixToRadian(360), (AngularUnitFormat)0, 3);
            Assert(res == "0");

            // Format 3 prints the radian value itself with an "r" suffix. Precision is a maximum
            // number of decimals, so 3 at precision 3 becomes "3r", not "3.000r".
            res = Teigha.Runtime.Converter.AngleToString(3, (AngularUnitFormat)3, 3);
            Assert(res == "3r");

            res = Teigha.Runtime.Converter.AngleToString(3.7, (AngularUnitFormat)3, 3);
            Assert(res == "3.7r");

            // 3.76543 is cut to three decimals with rounding: the fourth digit is 4, so the result
            // stays 3.765.
            res = Teigha.Runtime.Converter.AngleToString(3.76543, (AngularUnitFormat)3, 3);
            Assert(res == "3.765r");

            // 3.7004 rounds to 3.700, and the trailing zeros are then dropped to give "3.7r".
            // Compare the next case, where 3.7006 rounds up to 3.701.
            res = Teigha.Runtime.Converter.AngleToString(3.7004, (AngularUnitFormat)3, 3);
            Assert(res == "3.7r");

            res = Teigha.Runtime.Converter.AngleToString(3.7006, (AngularUnitFormat)3, 3);
            Assert(res == "3.701r");

            // Format 2 scales radians by 200/π: 3 × 63.662 ≈ 190.986, printed with a "g" suffix.
            res = Teigha.Runtime.Converter.AngleToString(3, (AngularUnitFormat)2, 3);
            Assert(res == "190.986g");

            // Format 1 splits degrees into d, ' and ". For 171.887338 degrees: 171d, then 0.887338
            // × 60 = 53.240 gives 53', then 0.240 × 60 = 14.419 rounds to 14".
            res = Teigha.Runtime.Converter.AngleToString(3, (AngularUnitFormat)1, 3);
            Assert(res == "171d53\'14\"");

            // The negative input wraps first: 188.112662 degrees gives 188d, 0.112662 × 60 = 6.760
            // gives 6', and 0.760 × 60 = 45.58 rounds to 46".
            res = Teigha.Runtime.Converter.AngleToString(-3, (AngularUnitFormat)1, 3);
            Assert(res == "188d6\'46\"");

            // In this format precisions 3 and 4 both give whole seconds. From 5 upward, seconds
            // gain precision minus 4 decimals: 5 gives one decimal (14.4) and 10 gives six
            // (14.418741).
            res = Teigha.Runtime.Converter.AngleToString(3, (AngularUnitFormat)1, 4);
            Assert(res == "171d53\'14\"");

            res = Teigha.Runtime.Converter.AngleToString(3, (AngularUnitFormat)1, 5);
            Assert(res == "171d53\'14.4\"");

            res = Teigha.Runtime.Converter.AngleToString(3, (AngularUnitFormat)1, 10);
            Assert(res == "171d53\'14.418741\"");

            // π to nine decimals converts to within rounding of 180 degrees, so minutes and
            // seconds both print as zero rather than being left out.
            res = Teigha.Runtime.Converter.AngleToString(3.141592654, (AngularUnitFormat)1, 3);
            Assert(res == "180d0\'0\"");

            // Format 4 prints a bearing from the north or south axis toward east or west. 171.887
            // degrees is past 90, so it reads from north toward west: 171.887 - 90 = 81.887, i.e.
            // 81d53'14".
            res = Teigha.Runtime.Converter.AngleToString(3, (AngularUnitFormat)4, 3);
            Assert(res == "N 81d53\'14\" W");

            // 70 radians wraps to 70 - 11 × 2π ≈ 0.885 radians ≈ 50.704 degrees. In the first
            // quadrant the bearing is 90 - 50.704 = 39.296 degrees, i.e. 39d17'44" from north
            // toward east.
            res = Teigha.Runtime.Converter.AngleToString(70, (AngularUnitFormat)4, 3);
            Assert(res == "N 39d17\'44\" E");

            // 190 radians wraps to 190 - 30 × 2π ≈ 1.504 radians ≈ 86.17 degrees, so the bearing
            // is about 3.83 degrees from north toward east, printed as 3d48'7".
            res = Teigha.Runtime.Converter.AngleToString(190, (AngularUnitFormat)4, 3);
            Assert(res == "N 3d48\'7\" E");

            // 280 radians wraps to about 3.540 radians ≈ 202.82 degrees, in the third quadrant. It
            // is measured from south toward west as 270 - 202.82 ≈ 67.18 degrees, i.e. 67d10'54".
            res = Teigha.Runtime.Converter.AngleToString(280, (AngularUnitFormat)4, 3);
            Assert(res == "S 67d10\'54\" W");

            // The expected results for 0, 90, 180 and 270 through the helper are bare compass
            // letters with no angle. Directions on an axis print only the letter.
            res = Teigha.Runtime.Converter.AngleToString(QualenixToRadian(0), (AngularUnitFormat)4, 3);
            Assert(res == "E");

            res = Teigha.Runtime.Converter.AngleToString(QualenixToRadian(90), (AngularUnitFormat)4, 3);
            Assert(res == "N");

            // The expected "N 69d0'0\" E" is 90 minus 21. In the same way, 210 and 300 below
            // expect 60 and 30, the distances from the south axis in their quadrants.
            res = Teigha.Runtime.Converter.AngleToString(QualenixToRadian(21), (AngularUnitFormat)4, 3);
            Assert(res == "N 69d0\'0\" E");

            res = Teigha.Runtime.Converter.AngleToString(QualenixToRadian(180), (AngularUnitFormat)4, 3);
            Assert(res == "W");

            res = Teigha.Runtime.Converter.AngleToString(QualenixToRadian(210), (AngularUnitFormat)4, 3);
            Assert(res == "S 60d0\'0\" W");

            res = Teigha.Runtime.Converter.AngleToString(QualenixToRadian(270), (AngularUnitFormat)4, 3);
            Assert(res == "S");

            res = Teigha.Runtime.Converter.AngleToString(QualenixToRadian(300), (AngularUnitFormat)4, 3);
            Assert(res == "S 30d0\'0\" E");

            res = Teigha.Runtime.Converter.AngleToString(QualenixToRadian(360), (AngularUnitFormat)4, 3);
            Assert(res == "E");

            // The helper's result for 450 must wrap past a full turn to the same "N" as 90.
            res = Teigha.Runtime.Converter.AngleToString(QualenixToRadian(450), (AngularUnitFormat)4, 3);
            Assert(res == "N");

            // The default distance overload prints 10 as plain "10" with no unit marks or
            // decimals.
            res = Teigha.Runtime.Converter.DistanceToString(10);
            Assert(res == "10");

            // As with angles, a DistanceUnitFormat of -1 is accepted and gives the same plain
            // output as format 2 below.
            res = Teigha.Runtime.Converter.DistanceToString(10, (DistanceUnitFormat)(-1), 3);
            Assert(res == "10");

            // Format 2 is plain decimal with precision as a maximum number of decimals. A whole
            // number prints without ".000".
            res = Teigha.Runtime.Converter.DistanceToString(10, (DistanceUnitFormat)2, 3);
            Assert(res == "10");

            res = Teigha.Runtime.Converter.DistanceToString(3.3333333, (DistanceUnitFormat)2, 3);
            Assert(res == "3.333");

            // 3.7777777 at three decimals rounds up to 3.778.
            res = Teigha.Runtime.Converter.DistanceToString(3.7777777, (DistanceUnitFormat)2, 3);
            Assert(res == "3.778");

            res = Teigha.Runtime.Converter.DistanceToString(10, (DistanceUnitFormat)5, 3);
            Assert(res == "10");

            // Format 5 writes a whole part, a space and a fraction. The denominator is 2 to the
            // power of the precision, reduced afterward: 0.5 × 8 = 4, so 4/8 becomes 1/2.
            res = Teigha.Runtime.Converter.DistanceToString(10.5, (DistanceUnitFormat)5, 3);
            Assert(res == "10 1/2");

            // 0.64 × 8 = 5.12 rounds to 5, so 5/8 is printed with no whole part, since that part
            // is zero.
            res = Teigha.Runtime.Converter.DistanceToString(0.64, (DistanceUnitFormat)5, 3);
            Assert(res == "5/8");

            res = Teigha.Runtime.Converter.DistanceToString(0.33333333333, (DistanceUnitFormat)5, 3);
            Assert(res == "3/8");

            // At precision 10 the denominator is 1024: 0.33333 × 1024 ≈ 341.33 rounds to 341, and
            // 341/1024 cannot be reduced.
            res = Teigha.Runtime.Converter.DistanceToString(0.33333333333, (DistanceUnitFormat)5, 10);
            Assert(res == "341/1024");

            res = Teigha.Runtime.Converter.DistanceToString(0.4, (DistanceUnitFormat)5, 3);
            Assert(res == "3/8");

            res = Teigha.Runtime.Converter.DistanceToString(0, (DistanceUnitFormat)5, 3);
            Assert(res == "0");

            // 0.7778 × 8 ≈ 6.22 rounds to 6, and 6/8 reduces to 3/4.
            res = Teigha.Runtime.Converter.DistanceToString(0.77777777777, (DistanceUnitFormat)5, 3);
            Assert(res == "3/4");

            // Format 1 is scientific notation with precision as the number of mantissa decimals,
            // and the exponent is signed with at least two digits.
            res = Teigha.Runtime.Converter.DistanceToString(10, (DistanceUnitFormat)1, 3);
            Assert(res == "1.000E+01");

            res = Teigha.Runtime.Converter.DistanceToString(10000, (DistanceUnitFormat)1, 3);
            Assert(res == "1.000E+04");

            res = Teigha.Runtime.Converter.DistanceToString(0.001, (DistanceUnitFormat)1, 3);
            Assert(res == "1.000E-03");

            res = Teigha.Runtime.Converter.DistanceToString(145, (DistanceUnitFormat)1, 3);
            Assert(res == "1.450E+02");

            res = Teigha.Runtime.Converter.DistanceToString(0.5, (DistanceUnitFormat)1, 3);
            Assert(res == "5.000E-01");

            res = Teigha.Runtime.Converter.DistanceToString(1, (DistanceUnitFormat)1, 3);
            Assert(res == "1.000E+00");

            // Zero gets exponent +00 rather than a special form.
            res = Teigha.Runtime.Converter.DistanceToString(0, (DistanceUnitFormat)1, 3);
            Assert(res == "0.000E+00");

            // Values beyond the 64-bit integer range still format. The mantissa 1.1111… rounds to
            // 1.111 at precision 3.
            res = Teigha.Runtime.Converter.DistanceToString(11111111111111111111.0, (DistanceUnitFormat)1, 3);
            Assert(res == "1.111E+19");

            res = Teigha.Runtime.Converter.DistanceToString(7777777777777777777.0, (DistanceUnitFormat)1, 4);
            Assert(res == "7.7778E+18");

            // A negative sign goes before the mantissa. Precision 4 pads 1.5 to 1.5000, so
            // scientific output keeps trailing zeros, unlike format 2.
            res = Teigha.Runtime.Converter.DistanceToString(-15, (DistanceUnitFormat)1, 4);
            Assert(res == "-1.5000E+01");

            res = Teigha.Runtime.Converter.DistanceToString(-0.5, (DistanceUnitFormat)1, 3);
            Assert(res == "-5.000E-01");

            // Format 4 is feet and inches with fractional inches, using 12 inches per foot. Below
            // one foot only the inch part with its " mark appears.
            res = Teigha.Runtime.Converter.DistanceToString(10, (DistanceUnitFormat)4, 3);
            Assert(res == "10\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.3333333, (DistanceUnitFormat)4, 3);
            Assert(res == "3 3/8\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.7777777, (DistanceUnitFormat)4, 3);
            Assert(res == "3 3/4\"");

            // Precision 0 rounds to whole inches, and a half rounds up: 0.5 gives 1". Likewise 3.5
            // gives 4" a few cases below.
            res = Teigha.Runtime.Converter.DistanceToString(0.5, (DistanceUnitFormat)4, 0);
            Assert(res == "1\"");

            res = Teigha.Runtime.Converter.DistanceToString(0, (DistanceUnitFormat)4, 3);
            Assert(res == "0\"");

            // At precision 1 the step is 1/2 inch: 0.5432 × 2 ≈ 1.09 rounds to 1, giving 1/2. In
            // the next case 0.45 × 2 = 0.9 also rounds to 1/2.
            res = Teigha.Runtime.Converter.DistanceToString(3.5432222, (DistanceUnitFormat)4, 1);
            Assert(res == "3 1/2\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.45, (DistanceUnitFormat)4, 1);
            Assert(res == "3 1/2\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.5, (DistanceUnitFormat)4, 0);
            Assert(res == "4\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.5, (DistanceUnitFormat)4, 1);
            Assert(res == "3 1/2\"");

            // A negative precision behaves like 0 here: 3.5001 rounds to 4" whole. Precision -1 on
            // 10 below also gives plain 10".
            res = Teigha.Runtime.Converter.DistanceToString(3.5001, (DistanceUnitFormat)4, -3);
            Assert(res == "4\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.11, (DistanceUnitFormat)4, 5);
            Assert(res == "3 1/8\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.99, (DistanceUnitFormat)4, 3);
            Assert(res == "4\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.88, (DistanceUnitFormat)4, 3);
            Assert(res == "3 7/8\"");

            // 1000.44 inches is 83 feet (996 inches) plus 4.44 inches. 0.44 × 8 = 3.52 rounds to
            // 4/8 = 1/2, giving 83'-4 1/2".
            res = Teigha.Runtime.Converter.DistanceToString(1000.44, (DistanceUnitFormat)4, 3);
            Assert(res == "83\'-4 1/2\"");

            res = Teigha.Runtime.Converter.DistanceToString(0.125, (DistanceUnitFormat)4, 3);
            Assert(res == "1/8\"");

            res = Teigha.Runtime.Converter.DistanceToString(0, (DistanceUnitFormat)4, 0);
            Assert(res == "0\"");

            res = Teigha.Runtime.Converter.DistanceToString(1, (DistanceUnitFormat)4, 0);
            Assert(res == "1\"");

            res = Teigha.Runtime.Converter.DistanceToString(2, (DistanceUnitFormat)4, 0);
            Assert(res == "2\"");

            res = Teigha.Runtime.Converter.DistanceToString(10, (DistanceUnitFormat)4, 0);
            Assert(res == "10\"");

            res = Teigha.Runtime.Converter.DistanceToString(11, (DistanceUnitFormat)4, 0);
            Assert(res == "11\"");

            // Exactly 12 inches prints as 1' with the zero inch part omitted. 13 then gives 1'-1",
            // with a hyphen between feet and inches.
            res = Teigha.Runtime.Converter.DistanceToString(12, (DistanceUnitFormat)4, 0);
            Assert(res == "1\'");

            res = Teigha.Runtime.Converter.DistanceToString(13, (DistanceUnitFormat)4, 0);
            Assert(res == "1\'-1\"");

            res = Teigha.Runtime.Converter.DistanceToString(25, (DistanceUnitFormat)4, 0);
            Assert(res == "2\'-1\"");

            res = Teigha.Runtime.Converter.DistanceToString(30, (DistanceUnitFormat)4, 0);
            Assert(res == "2\'-6\"");

            res = Teigha.Runtime.Converter.DistanceToString(100, (DistanceUnitFormat)4, 0);
            Assert(res == "8\'-4\"");

            res = Teigha.Runtime.Converter.DistanceToString(150, (DistanceUnitFormat)4, 0);
            Assert(res == "12\'-6\"");

            res = Teigha.Runtime.Converter.DistanceToString(200, (DistanceUnitFormat)4, 0);
            Assert(res == "16\'-8\"");

            res = Teigha.Runtime.Converter.DistanceToString(1000, (DistanceUnitFormat)4, 0);
            Assert(res == "83\'-4\"");

            res = Teigha.Runtime.Converter.DistanceToString(1444, (DistanceUnitFormat)4, 0);
            Assert(res == "120\'-4\"");

            res = Teigha.Runtime.Converter.DistanceToString(2999, (DistanceUnitFormat)4, 0);
            Assert(res == "249\'-11\"");

            res = Teigha.Runtime.Converter.DistanceToString(10000, (DistanceUnitFormat)4, 0);
            Assert(res == "833\'-4\"");

            // For a negative distance, one minus sign goes before the whole value: -25.7789 gives
            // 2 feet and 1.7789 inches, which rounds to 2, so -2'-2".
            res = Teigha.Runtime.Converter.DistanceToString(-1, (DistanceUnitFormat)4, 0);
            Assert(res == "-1\"");

            res = Teigha.Runtime.Converter.DistanceToString(0, (DistanceUnitFormat)4, 0);
            Assert(res == "0\"");

            res = Teigha.Runtime.Converter.DistanceToString(-2, (DistanceUnitFormat)4, 0);
            Assert(res == "-2\"");

            // The same 0.333333 inches over rising precision shows the denominator 2^p: at 0 it is
            // 0", at 1 it is 0.667 → 1/2, at 2 it is 1.333 → 1/4, at 3 it is 2.667 → 3/8.
            res = Teigha.Runtime.Converter.DistanceToString(0.333333, (DistanceUnitFormat)4, 0);
            Assert(res == "0\"");

            res = Teigha.Runtime.Converter.DistanceToString(0.333333, (DistanceUnitFormat)4, 1);
            Assert(res == "1/2\"");

            res = Teigha.Runtime.Converter.DistanceToString(0.333333, (DistanceUnitFormat)4, 2);
            Assert(res == "1/4\"");

            res = Teigha.Runtime.Converter.DistanceToString(0.333333, (DistanceUnitFormat)4, 3);
            Assert(res == "3/8\"");

            // At precision 4, 0.333333 × 16 ≈ 5.33 gives 5/16. At 5, × 32 ≈ 10.67 gives 11/32. At
            // 6, × 64 ≈ 21.33 gives 21/64.
            res = Teigha.Runtime.Converter.DistanceToString(0.333333, (DistanceUnitFormat)4, 4);
            Assert(res == "5/16\"");

            res = Teigha.Runtime.Converter.DistanceToString(0.333333, (DistanceUnitFormat)4, 5);
            Assert(res == "11/32\"");

            res = Teigha.Runtime.Converter.DistanceToString(0.333333, (DistanceUnitFormat)4, 6);
            Assert(res == "21/64\"");

            res = Teigha.Runtime.Converter.DistanceToString(-12, (DistanceUnitFormat)4, 3);
            Assert(res == "-1\'");

            res = Teigha.Runtime.Converter.DistanceToString(-0.333333, (DistanceUnitFormat)4, 3);
            Assert(res == "-3/8\"");

            res = Teigha.Runtime.Converter.DistanceToString(-25.7789, (DistanceUnitFormat)4, 0);
            Assert(res == "-2\'-2\"");

            res = Teigha.Runtime.Converter.DistanceToString(10, (DistanceUnitFormat)4, -1);
            Assert(res == "10\"");

            res = Teigha.Runtime.Converter.DistanceToString(-12, (DistanceUnitFormat)4, 0);
            Assert(res == "-1\'");

            // Fraction of π: 0.14159 × 2 ≈ 0.28 rounds to 0, so precision 1 prints just 3". At
            // precision 2, × 4 ≈ 0.57 gives 1/4, and at 3, × 8 ≈ 1.13 gives 1/8.
            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 0);
            Assert(res == "3\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 1);
            Assert(res == "3\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 2);
            Assert(res == "3 1/4\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 3);
            Assert(res == "3 1/8\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 4);
            Assert(res == "3 1/8\"");

            // At precision 5, 0.14159 × 32 ≈ 4.53 rounds to 5/32. At 6, × 64 ≈ 9.06 gives 9/64. At
            // 7 to 9 the rounded numerator is 18, 36, then 72, each of which reduces back to 9/64.
            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 5);
            Assert(res == "3 5/32\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 6);
            Assert(res == "3 9/64\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 7);
            Assert(res == "3 9/64\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 8);
            Assert(res == "3 9/64\"");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 9);
            Assert(res == "3 9/64\"");

            // At precision 10, 0.14159 × 1024 ≈ 144.99 rounds to 145, which is odd, so 145/1024
            // stays unreduced.
            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)4, 10);
            Assert(res == "3 145/1024\"");

            // 37.699 inches is 3 feet plus 1.699 inches. At precision 0 this rounds to 2, so
            // 3'-2". At 1, 0.699 × 2 ≈ 1.40 gives 1/2. At 2 and 3 the results 2.80 and 5.59 both
            // end as 3/4.
            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 0);
            Assert(res == "3\'-2\"");

            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 1);
            Assert(res == "3\'-1 1/2\"");

            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 2);
            Assert(res == "3\'-1 3/4\"");

            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 3);
            Assert(res == "3\'-1 3/4\"");

            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 4);
            Assert(res == "3\'-1 11/16\"");

            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 5);
            Assert(res == "3\'-1 11/16\"");

            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 6);
            Assert(res == "3\'-1 45/64\"");

            // At precision 7, 0.699 × 128 ≈ 89.47 gives 89/128. At 8, × 256 ≈ 178.95 gives
            // 179/256. At 9 and 10 the values 357.9 and 715.8 round to 358/512 and 716/1024, which
            // both reduce back to 179/256.
            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 7);
            Assert(res == "3\'-1 89/128\"");

            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 8);
            Assert(res == "3\'-1 179/256\"");

            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 9);
            Assert(res == "3\'-1 179/256\"");

            res = Teigha.Runtime.Converter.DistanceToString(37.69911184307752, (DistanceUnitFormat)4, 10);
            Assert(res == "3\'-1 179/256\"");

            // With whole feet present, a fraction under one inch keeps an explicit 0 inch: 12.5
            // gives 1'-0 1/2".
            res = Teigha.Runtime.Converter.DistanceToString(12.5, (DistanceUnitFormat)4, 1);
            Assert(res == "1\'-0 1/2\"");

            // Rounding can carry into feet: 11.5 at precision 0 rounds to 12 inches, which prints
            // as 1'. At precision 1 the half is kept, giving 11 1/2".
            res = Teigha.Runtime.Converter.DistanceToString(11.5, (DistanceUnitFormat)4, 0);
            Assert(res == "1\'");

            res = Teigha.Runtime.Converter.DistanceToString(11.5, (DistanceUnitFormat)4, 1);
            Assert(res == "11 1/2\"");

            // The fraction can also carry into the whole inch: 0.75 × 2 = 1.5 rounds to 2/2 = 1,
            // so 12.75 becomes 1'-1". At precision 2 the step is fine enough to keep 3/4.
            res = Teigha.Runtime.Converter.DistanceToString(12.75, (DistanceUnitFormat)4, 1);
            Assert(res == "1\'-1\"");

            res = Teigha.Runtime.Converter.DistanceToString(12.75, (DistanceUnitFormat)4, 2);
            Assert(res == "1\'-0 3/4\"");

            // A double carry: 23.75 is 1'-11.75", the fraction rounds up to a whole inch, 12
            // inches make a foot, and the result is 2'.
            res = Teigha.Runtime.Converter.DistanceToString(23.75, (DistanceUnitFormat)4, 1);
            Assert(res == "2\'");

            res = Teigha.Runtime.Converter.DistanceToString(23.75, (DistanceUnitFormat)4, 2);
            Assert(res == "1\'-11 3/4\"");

            // Format 3 uses the same feet-and-inches layout as format 4, but the inches are
            // decimal, with trailing zeros trimmed.
            res = Teigha.Runtime.Converter.DistanceToString(10, (DistanceUnitFormat)3, 3);
            Assert(res == "10\"");

            res = Teigha.Runtime.Converter.DistanceToString(0, (DistanceUnitFormat)3, 1);
            Assert(res == "0\"");

            res = Teigha.Runtime.Converter.DistanceToString(1, (DistanceUnitFormat)3, 1);
            Assert(res == "1\"");

            res = Teigha.Runtime.Converter.DistanceToString(25, (DistanceUnitFormat)3, 1);
            Assert(res == "2\'-1\"");

            res = Teigha.Runtime.Converter.DistanceToString(50, (DistanceUnitFormat)3, 1);
            Assert(res == "4\'-2\"");

            res = Teigha.Runtime.Converter.DistanceToString(100, (DistanceUnitFormat)3, 1);
            Assert(res == "8\'-4\"");

            res = Teigha.Runtime.Converter.DistanceToString(1000, (DistanceUnitFormat)3, 1);
            Assert(res == "83\'-4\"");

            res = Teigha.Runtime.Converter.DistanceToString(-1, (DistanceUnitFormat)3, 1);
            Assert(res == "-1\"");

            res = Teigha.Runtime.Converter.DistanceToString(-2, (DistanceUnitFormat)3, 1);
            Assert(res == "-2\"");

            res = Teigha.Runtime.Converter.DistanceToString(-12, (DistanceUnitFormat)3, 1);
            Assert(res == "-1\'");

            // Below one inch the decimal keeps a leading zero and precision limits the decimals:
            // 0.3333333 gives 0.3, 0.33 and 0.333 at precisions 1, 2 and 3.
            res = Teigha.Runtime.Converter.DistanceToString(0.5, (DistanceUnitFormat)3, 1);
            Assert(res == "0.5\"");

            res = Teigha.Runtime.Converter.DistanceToString(-0.5, (DistanceUnitFormat)3, 2);
            Assert(res == "-0.5\"");

            res = Teigha.Runtime.Converter.DistanceToString(0.3333333, (DistanceUnitFormat)3, 1);
            Assert(res == "0.3\"");

            res = Teigha.Runtime.Converter.DistanceToString(0.3333333, (DistanceUnitFormat)3, 2);
            Assert(res == "0.33\"");

            res = Teigha.Runtime.Converter.DistanceToString(0.3333333, (DistanceUnitFormat)3, 3);
            Assert(res == "0.333\"");

            // 1000.44 splits into 83 feet and 4.44 inches. The inch part keeps its two significant
            // decimals with no padding to three.
            res = Teigha.Runtime.Converter.DistanceToString(1000.44, (DistanceUnitFormat)3, 3);
            Assert(res == "83\'-4.44\"");

            double db;

            // StringToDistance reverses the formatting. With no format given, "10" parses to 10.
            db = Teigha.Runtime.Converter.StringToDistance("10");
            Assert(db == 10);

            db = Teigha.Runtime.Converter.StringToDistance("10", (DistanceUnitFormat)2);
            Assert(db == 10);

            db = Teigha.Runtime.Converter.StringToDistance("1.5", (DistanceUnitFormat)2);
            Assert(db == 1.5);

            try
            {
                // Only '.' is a decimal separator, so a comma makes the parse throw. The catch
                // block checks that the thrown ErrorStatus is 5; the "1.000,00" and "-0.286.5"
                // cases below are handled the same way.
                db = Teigha.Runtime.Converter.StringToDistance("1,5", (DistanceUnitFormat)2); //decimal separator should be '.' and not ','
            }
            catch (Teigha.Runtime.Exception ex)
            {
                Assert(ex.ErrorStatus == (ErrorStatus)5);
            }

            db = Teigha.Runtime.Converter.StringToDistance("0", (DistanceUnitFormat)2);
            Assert(db == 0);

            db = Teigha.Runtime.Converter.StringToDistance("0000008", (DistanceUnitFormat)2);
            Assert(db == 8);

            // Leading zeros and surrounding spaces are accepted, so " 000070000 " parses to 70000.
            db = Teigha.Runtime.Converter.StringToDistance(" 000070000 ", (DistanceUnitFormat)2);
            Assert(db == 70000);

            // The 39-digit string is 5.9e38 minus one. At that size doubles are about 7.6e22
            // apart, so the string rounds to the same double as the literal 5.9e+38, and exact
            // equality holds.
            db = Teigha.Runtime.Converter.StringToDistance("589999999999999999999999999999999999999", (DistanceUnitFormat)2);
            Assert(db == 5.9e+38);

            db = Teigha.Runtime.Converter.StringToDistance("-10", (DistanceUnitFormat)2);
            Assert(db == -10);

            db = Teigha.Runtime.Converter.StringToDistance("-0.286", (DistanceUnitFormat)2);
            Assert(db == -0.286);

            try
            {
                db = Teigha.Runtime.Converter.StringToDistance("1.000,00", (DistanceUnitFormat)2);
            }
            catch (Teigha.Runtime.Exception ex)
            {
                Assert(ex.ErrorStatus == (ErrorStatus)5);
            }

            // Exponent notation is accepted in format 2, so "1E+1" is 10. A bare trailing point,
            // as in "1." below, parses to 1.
            db = Teigha.Runtime.Converter.StringToDistance("1E+1", (DistanceUnitFormat)2);
            Assert(db == 10);

            try
            {
                db = Teigha.Runtime.Converter.StringToDistance("-0.286.5", (DistanceUnitFormat)2);
            }
            catch (Teigha.Runtime.Exception ex)
            {
                Assert(ex.ErrorStatus == (ErrorStatus)5);
            }

            db = Teigha.Runtime.Converter.StringToDistance("1.", (DistanceUnitFormat)2);
            Assert(db == 1);

            // Format 5 parses a whole part, a space and a fraction. Fractions need not have
            // power-of-two denominators, as 16/25, 333/1000 and 389/500 show.
            db = Teigha.Runtime.Converter.StringToDistance("1 1/2", (DistanceUnitFormat)5);
            Assert(db == 1.5);

            db = Teigha.Runtime.Converter.StringToDistance("10", (DistanceUnitFormat)5);
            Assert(db == 10);

            db = Teigha.Runtime.Converter.StringToDistance("10 1/2", (DistanceUnitFormat)5);
            Assert(db == 10.5);

            // 16/25 is checked against the literal 0.64 with exact equality. This holds when the
            // result is the correctly rounded quotient, because the literal rounds to the same
            // nearest double.
            db = Teigha.Runtime.Converter.StringToDistance("16/25", (DistanceUnitFormat)5);
            Assert(db == 0.64);

            db = Teigha.Runtime.Converter.StringToDistance("333/1000", (DistanceUnitFormat)5);
            Assert(db == 0.333);

            db = Teigha.Runtime.Converter.StringToDistance("2/5", (DistanceUnitFormat)5);
            Assert(db == 0.4);

            db = Teigha.Runtime.Converter.StringToDistance("0", (DistanceUnitFormat)5);
            Assert(db == 0);

            db = Teigha.Runtime.Converter.StringToDistance("389/500", (DistanceUnitFormat)5);
            Assert(db == 0.778);


            // Format 5 formatting again, with precision 0 and whole or negative inputs: integers
            // print bare, and a minus sign goes before the value.
            res = Teigha.Runtime.Converter.DistanceToString(0, (DistanceUnitFormat)5, 0);
            Assert(res == "0");

            res = Teigha.Runtime.Converter.DistanceToString(1, (DistanceUnitFormat)5, 0);
            Assert(res == "1");

            res = Teigha.Runtime.Converter.DistanceToString(2, (DistanceUnitFormat)5, 0);
            Assert(res == "2");

            res = Teigha.Runtime.Converter.DistanceToString(-1, (DistanceUnitFormat)5, 0);
            Assert(res == "-1");

            res = Teigha.Runtime.Converter.DistanceToString(-2, (DistanceUnitFormat)5, 0);
            Assert(res == "-2");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 0);
            Assert(res == "3");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 1);
            Assert(res == "3");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 2);
            Assert(res == "3 1/4");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 3);
            Assert(res == "3 1/8");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 4);
            Assert(res == "3 1/8");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 5);
            Assert(res == "3 5/32");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 6);
            Assert(res == "3 9/64");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 7);
            Assert(res == "3 9/64");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 8);
            Assert(res == "3 9/64");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 9);
            Assert(res == "3 9/64");

            res = Teigha.Runtime.Converter.DistanceToString(3.141592653589793, (DistanceUnitFormat)5, 10);
            Assert(res == "3 145/1024");

            // The sign goes before the whole mixed number, so -3.14159 at precision 5 gives "-3
            // 5/32", not "-3 -5/32".
            res = Teigha.Runtime.Converter.DistanceToString(-3.141592653589793, (DistanceUnitFormat)5, 5);
            Assert(res == "-3 5/32");

            res = Teigha.Runtime.Converter.DistanceToString(0.25, (DistanceUnitFormat)5, 0);
            Assert(res == "0");

            // 0.25 × 2 = 0.5 is an exact half, which rounds up to 1/2. In the negative case below
            // the magnitude rounds the same way, giving -1/2.
            res = Teigha.Runtime.Converter.DistanceToString(0.25, (DistanceUnitFormat)5, 1);
            Assert(res == "1/2");

            res = Teigha.Runtime.Converter.DistanceToString(0.25, (DistanceUnitFormat)5, 2);
            Assert(res == "1/4");

            res = Teigha.Runtime.Converter.DistanceToString(0.25, (DistanceUnitFormat)5, 3);
            Assert(res == "1/4");

            res = Teigha.Runtime.Converter.DistanceToString(-0.25, (DistanceUnitFormat)5, 1);
            Assert(res == "-1/2");

            res = Teigha.Runtime.Converter.DistanceToString(-0.25, (DistanceUnitFormat)5, 2);
            Assert(res == "-1/4");

            // A fraction that rounds to a full unit collapses into the whole part: 0.75 × 2 = 1.5
            // rounds to 2/2, so "1". At precision 0, 0.75 also rounds to 1.
            res = Teigha.Runtime.Converter.DistanceToString(0.75, (DistanceUnitFormat)5, 0);
            Assert(res == "1");

            res = Teigha.Runtime.Converter.DistanceToString(0.75, (DistanceUnitFormat)5, 1);
            Assert(res == "1");

            res = Teigha.Runtime.Converter.DistanceToString(0.75, (DistanceUnitFormat)5, 2);
            Assert(res == "3/4");

            // Precisions 0 to 3 on two-thirds: 0.667 rounds to 1, then × 2 ≈ 1.33 gives 1/2, × 4 ≈
            // 2.67 gives 3/4, and × 8 ≈ 5.33 gives 5/8.
            res = Teigha.Runtime.Converter.DistanceToString(0.6666666666666666, (DistanceUnitFormat)5, 0);
            Assert(res == "1");

            res = Teigha.Runtime.Converter.DistanceToString(0.6666666666666666, (DistanceUnitFormat)5, 1);
            Assert(res == "1/2");

            res = Teigha.Runtime.Converter.DistanceToString(0.6666666666666666, (DistanceUnitFormat)5, 2);
            Assert(res == "3/4");

            res = Teigha.Runtime.Converter.DistanceToString(0.6666666666666666, (DistanceUnitFormat)5, 3);
            Assert(res == "5/8");

            res = Teigha.Runtime.Converter.DistanceToString(0.6666666666666666, (DistanceUnitFormat)5, 4);
            Assert(res == "11/16");

            res = Teigha.Runtime.Converter.DistanceToString(0.6666666666666666, (DistanceUnitFormat)5, 5);
            // Higher precisions on two-thirds: × 32 ≈ 21.33 gives 21/32, × 64 ≈ 42.67 gives 43/64,
            // × 128 ≈ 85.33 gives 85/128, and × 256 ≈ 170.67 gives 171/256. Each numerator is odd,
            // so none reduce.
            Assert(res == "21/32");

            res = Teigha.Runtime.Converter.DistanceToString(0.6666666666666666, (DistanceUnitFormat)5, 6);
            Assert(res == "43/64");

            res = Teigha.Runtime.Converter.DistanceToString(0.6666666666666666, (DistanceUnitFormat)5, 7);
            Assert(res == "85/128");

            res = Teigha.Runtime.Converter.DistanceToString(0.6666666666666666, (DistanceUnitFormat)5, 8);
            Assert(res == "171/256");
        }
    }
}
