/*
 * Checks one SectionSettings object against a fixed table of expected values for every pairing of
 * its three section types (2d, 3d, live) with its five geometry kinds, fifteen cells per property.
 * Each getter is queried cell by cell and the result goes straight into Assert, so the method
 * returns nothing and reports only through those Assert calls. Most expectations are literals, but
 * two colour groups are compared against values read from the same object. Midway, a four-argument
 * overload of the method is called once per cell with a per-type flag. The checks only hold for an
 * object whose settings have not been changed yet.
 */
using Teigha.Geometry;
using Teigha.DatabaseServices;
namespace TD_MgdTest
{
    partial class TestRegression : TestCore
    {
        // Testing all flags are default
        private void checkDefaultParams(SectionSettings secSett)
        {
            // The fifteen hatch-name checks that follow cover every section type and geometry
            // pairing exactly once. The five that expect "SOLID" come first: intersection fill for
            // all three types, plus curve tangency lines and background geometry for the live type
            // only. If a default pattern name changes, move the cell between this group and the
            // empty-name group below rather than editing it in place.
            Assert("SOLID" == secSett.GetHatchPatternName(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert("SOLID" == secSett.GetHatchPatternName(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert("SOLID" == secSett.GetHatchPatternName(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill));
            // Only the live type expects "SOLID" here and on the next check. The 2d and 3d types
            // expect an empty name for these two geometry kinds, further down.
            Assert("SOLID" == secSett.GetHatchPatternName(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert("SOLID" == secSett.GetHatchPatternName(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry));
            
            // The remaining ten cells must return an empty name: background and curve tangency for
            // 2d and 3d, and foreground and intersection boundary for all three types. Each
            // compares two strings with ==, so any extra character or difference in case fails.
            Assert("" == secSett.GetHatchPatternName(SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert("" == secSett.GetHatchPatternName(SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert("" == secSett.GetHatchPatternName(SectionType.k2dSectionType,
                    SectionGeometry.kCurveTangencyLines));
            Assert("" == secSett.GetHatchPatternName(SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert("" == secSett.GetHatchPatternName(SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert("" == secSett.GetHatchPatternName(SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert("" == secSett.GetHatchPatternName(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert("" == secSett.GetHatchPatternName(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert("" == secSett.GetHatchPatternName(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert("" == secSett.GetHatchPatternName(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary));

            // Visibility is expected true in six cells only: 2d background, 2d curve tangency, 3d
            // intersection boundary, and intersection fill for each of the three types. Every
            // other cell must report false, including every foreground cell.
            Assert(secSett.Visibility(SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.Visibility(SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.Visibility(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(secSett.Visibility(SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.Visibility(SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.Visibility(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.Visibility(SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(!secSett.Visibility(SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(!secSett.Visibility(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry));
            // Intersection boundary visibility differs by type. It is false for 2d on this line
            // and true for 3d on the next, while the live type reports false.
            Assert(!secSett.Visibility(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(secSett.Visibility(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(!secSett.Visibility(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(secSett.Visibility(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert(secSett.Visibility(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert(secSett.Visibility(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill));

            // Layer names are "0" for every 2d and 3d cell and for the live background and curve
            // tangency cells. The live type's foreground, intersection boundary and intersection
            // fill cells are expected to return an empty string instead of "0".
            Assert("0" == secSett.Layer(SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert("0" == secSett.Layer(SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert("0" == secSett.Layer(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert("0" == secSett.Layer(SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert("0" == secSett.Layer(SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert("0" == secSett.Layer(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert("0" == secSett.Layer(SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert("0" == secSett.Layer(SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry));
            // This is the first live cell whose layer is empty rather than "0". The same holds for
            // live intersection boundary and live intersection fill below, so these three lines
            // must change together if that default moves.
            Assert("" == secSett.Layer(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert("0" == secSett.Layer(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert("0" == secSett.Layer(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert("" == secSett.Layer(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert("0" == secSett.Layer(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert("0" == secSett.Layer(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert("" == secSett.Layer(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill));

            // Edge transparency must be 0 in fourteen of the fifteen cells. The only exception is
            // live foreground geometry, which is checked last in this group so the zero block
            // stays contiguous.
            Assert(secSett.EdgeTransparency(SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry) == 0);
            Assert(secSett.EdgeTransparency(SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry) == 0);
            Assert(secSett.EdgeTransparency(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry) == 0);
            Assert(secSett.EdgeTransparency(SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines) == 0);
            Assert(secSett.EdgeTransparency(SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines) == 0);
            Assert(secSett.EdgeTransparency(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines) == 0);
            Assert(secSett.EdgeTransparency(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill) == 0);
            Assert(secSett.EdgeTransparency(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill) == 0);
            Assert(secSett.EdgeTransparency(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill) == 0);
            Assert(secSett.EdgeTransparency(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary) == 0);
            Assert(secSett.EdgeTransparency(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary) == 0);
            Assert(secSett.EdgeTransparency(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary) == 0);
            Assert(secSett.EdgeTransparency(SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry) == 0);
            Assert(secSett.EdgeTransparency(SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry) == 0);
            // 50 is the only nonzero transparency anywhere in the table. The face-transparency
            // group below expects the same 50 for the same live foreground cell, so a change to
            // that default has to be reflected at both places.
            Assert((50 == secSett.EdgeTransparency(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry)));
            // Face transparency mirrors the edge-transparency group cell for cell and in the same
            // order. That keeps the two groups easy to compare line by line: zero everywhere
            // except live foreground.
            Assert(secSett.FaceTransparency(SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry) == 0);
            Assert(secSett.FaceTransparency(SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry) == 0);
            Assert(secSett.FaceTransparency(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry) == 0);
            Assert(secSett.FaceTransparency(SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines) == 0);
            Assert(secSett.FaceTransparency(SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines) == 0);
            Assert(secSett.FaceTransparency(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines) == 0);
            Assert(secSett.FaceTransparency(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill) == 0);
            Assert(secSett.FaceTransparency(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill) == 0);
            Assert(secSett.FaceTransparency(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill) == 0);
            Assert(secSett.FaceTransparency(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary) == 0);
            Assert(secSett.FaceTransparency(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary) == 0);
            Assert(secSett.FaceTransparency(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary) == 0);
            Assert(secSett.FaceTransparency(SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry) == 0);
            Assert(secSett.FaceTransparency(SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry) == 0);
            Assert((50 == secSett.FaceTransparency(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry)));

            // DivisionLines must be false in every cell except 2d intersection boundary. That one
            // cell is asserted true further down, between the other foreground and boundary
            // checks.
            Assert(!secSett.DivisionLines(SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.DivisionLines(SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.DivisionLines(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.DivisionLines(SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.DivisionLines(SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.DivisionLines(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.DivisionLines(SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(!secSett.DivisionLines(SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(!secSett.DivisionLines(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry));
            // This is the one cell where DivisionLines is expected true. The 3d and live
            // intersection boundary cells right after it must stay false.
            Assert(secSett.DivisionLines(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(!secSett.DivisionLines(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(!secSett.DivisionLines(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(!secSett.DivisionLines(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert(!secSett.DivisionLines(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert(!secSett.DivisionLines(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill));

            // From here the four-argument overload runs once for each of the fifteen cells. For 2d
            // the call order is background, curve tangency, foreground, intersection boundary,
            // then intersection fill. The last argument is true for every 2d and 3d call and false
            // for every live call. What that flag changes is decided inside the overload, so keep
            // the flag per section type consistent when adding cells.
            checkDefaultParams(secSett,
                SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry, true);
            checkDefaultParams(secSett,
                SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines, true);
            checkDefaultParams(secSett,
                SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry, true);
            checkDefaultParams(secSett,
                SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary, true);
            checkDefaultParams(secSett,
                SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill, true);

            // These are the 3d calls, in the same geometry order as the 2d block and with the same
            // true flag.
            checkDefaultParams(secSett,
                SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry, true);
            checkDefaultParams(secSett,
                SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines, true);
            checkDefaultParams(secSett,
                SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry, true);
            checkDefaultParams(secSett,
                SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary, true);
            checkDefaultParams(secSett,
                SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill, true);

            // These are the live calls, in the same geometry order, and here the flag is false for
            // all five geometry kinds.
            checkDefaultParams(secSett,
                SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry, false);
            checkDefaultParams(secSett,
                SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines, false);
            checkDefaultParams(secSett,
                SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry, false);
            checkDefaultParams(secSett,
                SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary, false);
            checkDefaultParams(secSett,
                SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill, false);

            // Hatch pattern type is UserDefined for twelve cells and PreDefined only for
            // intersection fill in each type. Live background and live curve tangency still have
            // the "SOLID" pattern name checked earlier, yet their type here is UserDefined, so
            // pattern name and pattern type are asserted independently.
            Assert(secSett.GetHatchPatternType(SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary) == HatchPatternType.UserDefined);
            Assert(secSett.GetHatchPatternType(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary) == HatchPatternType.UserDefined);
            // These three lines put the expected value on the left of ==, unlike the block above,
            // but the comparison is the same. Together they pin PreDefined to intersection fill
            // for 2d, 3d and live.
            Assert(HatchPatternType.PreDefined == secSett.GetHatchPatternType(
                SectionType.k2dSectionType, SectionGeometry.kIntersectionFill));
            Assert(HatchPatternType.PreDefined == secSett.GetHatchPatternType(
                SectionType.k3dSectionType, SectionGeometry.kIntersectionFill));
            Assert(HatchPatternType.PreDefined == secSett.GetHatchPatternType(
                SectionType.kLiveSectionType, SectionGeometry.kIntersectionFill));

            // Linetype expects "Continuous" for background, intersection boundary and intersection
            // fill in every type, and for curve tangency in 3d and live. The grouping here is by
            // value rather than by type, which is why the 2d curve tangency cell appears after the
            // 3d and live ones.
            Assert("Continuous" == secSett.Linetype(SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert("Continuous" == secSett.Linetype(SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert("Continuous" == secSett.Linetype(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert("Continuous" == secSett.Linetype(SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert("Continuous" == secSett.Linetype(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines));
            // Curve tangency lines are "DASHED" only for the 2d type, while 3d and live use
            // "Continuous" above. Foreground geometry is "DASHED" for all three types on the
            // following lines.
            Assert("DASHED" == secSett.Linetype(SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert("DASHED" == secSett.Linetype(SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert("DASHED" == secSett.Linetype(SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert("DASHED" == secSett.Linetype(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert("Continuous" == secSett.Linetype(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert("Continuous" == secSett.Linetype(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert("Continuous" == secSett.Linetype(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert("Continuous" == secSett.Linetype(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert("Continuous" == secSett.Linetype(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert("Continuous" == secSett.Linetype(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill));

            // HatchVisibility is true only for intersection fill, in all three types. These are
            // the same three cells whose hatch pattern type is PreDefined, and every other cell
            // must be false.
            Assert(!secSett.HatchVisibility(SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.HatchVisibility(SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.HatchVisibility(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.HatchVisibility(SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.HatchVisibility(SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.HatchVisibility(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.HatchVisibility(SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(!secSett.HatchVisibility(SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(!secSett.HatchVisibility(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(!secSett.HatchVisibility(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(!secSett.HatchVisibility(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(!secSett.HatchVisibility(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(secSett.HatchVisibility(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert(secSett.HatchVisibility(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert(secSett.HatchVisibility(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill));

            // HiddenLine is true for exactly two cells, 2d background and 2d foreground. Every 3d
            // and live cell, and the remaining 2d cells, must be false.
            Assert(secSett.HiddenLine(SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.HiddenLine(SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.HiddenLine(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(!secSett.HiddenLine(SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.HiddenLine(SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(!secSett.HiddenLine(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(secSett.HiddenLine(SectionType.k2dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(!secSett.HiddenLine(SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(!secSett.HiddenLine(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(!secSett.HiddenLine(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(!secSett.HiddenLine(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(!secSett.HiddenLine(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(!secSett.HiddenLine(SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert(!secSett.HiddenLine(SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert(!secSett.HiddenLine(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill));
            // Lineweight is checked for the live type only, and no 2d or 3d cell is asserted here.
            // Each result is cast to int, so the check compares the underlying number rather than
            // a named member. Background and curve tangency expect -1, while foreground,
            // intersection boundary and intersection fill expect -3.
            Assert(-1 == (int)secSett.LineWeight(SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(-1 == (int)secSett.LineWeight(SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(-3 == (int)secSett.LineWeight(SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(-3 == (int)secSett.LineWeight(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(-3 == (int)secSett.LineWeight(SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill));

            // The three colours are declared without a value. Each is assigned before its first
            // read, as C# definite assignment requires: the first from a literal index, the other
            // two from the object under test.
            Teigha.Colors.Color intersectionColor;
            Teigha.Colors.Color backgroundColor;
            Teigha.Colors.Color foregroundColor;

            // This is the fixed reference colour, built from colour index 8 with the ByAci method.
            // Six cells must equal it: live background, live curve tangency, live intersection
            // boundary, and intersection fill for all three types.
            intersectionColor = Teigha.Colors.Color.FromColorIndex(
                Teigha.Colors.ColorMethod.ByAci, 8);
            Assert(intersectionColor == secSett.Color(
                SectionType.kLiveSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(intersectionColor == secSett.Color(
                SectionType.kLiveSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(intersectionColor == secSett.Color(
                SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(intersectionColor == secSett.Color(
                SectionType.kLiveSectionType,
                SectionGeometry.kIntersectionFill));
            Assert(intersectionColor == secSett.Color(
                SectionType.k2dSectionType,
                SectionGeometry.kIntersectionFill));
            Assert(intersectionColor == secSett.Color(
                SectionType.k3dSectionType,
                SectionGeometry.kIntersectionFill));

            // backgroundColor is read from the object itself rather than built from a literal. The
            // four checks that follow therefore prove only that 2d intersection boundary, 3d
            // background, 3d curve tangency and 3d intersection boundary share whatever colour 2d
            // background has. For example, if all five defaults changed together the checks would
            // still pass, but changing just 3d curve tangency would fail at the third one.
            backgroundColor = secSett.Color(
                SectionType.k2dSectionType,
                SectionGeometry.kBackgroundGeometry);
            Assert(backgroundColor == secSett.Color(
                SectionType.k2dSectionType,
                SectionGeometry.kIntersectionBoundary));
            Assert(backgroundColor == secSett.Color(
                SectionType.k3dSectionType,
                SectionGeometry.kBackgroundGeometry));
            Assert(backgroundColor == secSett.Color(
                SectionType.k3dSectionType,
                SectionGeometry.kCurveTangencyLines));
            Assert(backgroundColor == secSett.Color(
                SectionType.k3dSectionType,
                SectionGeometry.kIntersectionBoundary));

            // foregroundColor is likewise taken from 2d curve tangency. The 2d, 3d and live
            // foreground cells must match it. Counting the groups (six fixed, five background,
            // four foreground) accounts for all fifteen cells exactly once.
            foregroundColor = secSett.Color(
                SectionType.k2dSectionType,
                SectionGeometry.kCurveTangencyLines);
            Assert(foregroundColor == secSett.Color(
                            SectionType.k2dSectionType,
                            SectionGeometry.kForegroundGeometry));
            // 2d curve tangency belongs to this foreground group, while 3d curve tangency was
            // grouped with the background colour above. Moving either cell to the other group
            // changes which assertion fails first.
            Assert(foregroundColor == secSett.Color(
                SectionType.k3dSectionType,
                SectionGeometry.kForegroundGeometry));
            Assert(foregroundColor == secSett.Color(
                SectionType.kLiveSectionType,
                SectionGeometry.kForegroundGeometry));
        }
    }
}
