// Stands in for the toolkit's unit converter (Teigha.Runtime.Converter): angles and distances to text in the drawing unit formats, and text back to distances.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Teigha.Runtime
{
	/// <summary>
	/// Current formats are a new drawing's: decimal degrees with no decimals, decimal distances with four.
	/// Decimals are rounded half away from zero and trailing zeros dropped. Angles are taken into one turn.
	/// Degrees, minutes and seconds show degrees (precision 0), minutes (1, 2), seconds (3, 4), then
	/// precision less four decimals of a second; surveyor's bearings are N or S, the angle from that
	/// direction, then E or W. Architectural and fractional distances round to 1/2^precision of an inch,
	/// in lowest terms; engineering and architectural ones split off whole feet of 12 inches.
	/// </summary>
	public static class Converter
	{
		const int CurrentAnglePrecision = 0, CurrentDistancePrecision = 4;
		static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

		public static string AngleToString(double value)
		{
			return AngleToString(value, AngularUnitFormat.Current, CurrentAnglePrecision);
		}

		public static string AngleToString(double value, AngularUnitFormat format, int precision)
		{
			precision = Math.Max(precision, 0);
			double turn = 2 * Math.PI, angle = value % turn;
			if (angle < 0)
				angle += turn;
			switch (format)
			{
				case AngularUnitFormat.DegreesMinutesSeconds:
					return Dms(ToUnits(angle * 180 / Math.PI, precision, out long unitsPerDegree) % (360 * unitsPerDegree), unitsPerDegree, precision);
				case AngularUnitFormat.Grads:
					return Decimals(angle * 200 / Math.PI, precision) + "g";
				case AngularUnitFormat.Radians:
					return Decimals(angle, precision) + "r";
				case AngularUnitFormat.Surveyors:
					return Bearing(ToUnits(angle * 180 / Math.PI, precision, out unitsPerDegree) % (360 * unitsPerDegree), unitsPerDegree, precision);
				default:
					return Decimals(angle * 180 / Math.PI, precision);
			}
		}

		public static string DistanceToString(double value)
		{
			return DistanceToString(value, DistanceUnitFormat.Current, CurrentDistancePrecision);
		}

		public static string DistanceToString(double value, DistanceUnitFormat format, int precision)
		{
			precision = Math.Max(precision, 0);
			switch (format)
			{
				case DistanceUnitFormat.Scientific:
					return value.ToString("0." + new string('0', precision) + "E+00", invariant).Replace(".E", "E");
				case DistanceUnitFormat.Engineering:
					return Engineering(value, precision);
				case DistanceUnitFormat.Architectural:
					return Architectural(value, precision);
				case DistanceUnitFormat.Fractional:
					long denominator = 1L << Math.Min(precision, 30);
					long units = (long)Math.Round(Math.Abs(value) * denominator, MidpointRounding.AwayFromZero);
					return (value < 0 && units != 0 ? "-" : "") + Fraction(units, denominator, false);
				default:
					return Decimals(value, precision);
			}
		}

		public static double StringToDistance(string value)
		{
			return StringToDistance(value, DistanceUnitFormat.Current);
		}

		/// <summary>Reads a distance as written in the format; decimal and scientific ones as a number with '.' for decimals, the others also as [feet'[-]][whole ][numerator/denominator]["].</summary>
		public static double StringToDistance(string value, DistanceUnitFormat format)
		{
			string text = (value ?? "").Trim();
			if (format == DistanceUnitFormat.Current || format == DistanceUnitFormat.Decimal || format == DistanceUnitFormat.Scientific)
			{
				if (double.TryParse(text, NumberStyles.Float, invariant, out double number))
					return number;
				throw new Exception(ErrorStatus.InvalidInput);
			}
			Match match = Regex.Match(text, @"^(-)?\s*(?:(\d+(?:\.\d*)?)'\s*-?\s*)?(?:(\d+(?:\.\d*)?)(?=\s|""|/|$))?\s*(?:(\d+)/(\d+))?\s*""?$");
			if (!match.Success || text.Length == 0 || match.Groups[5].Success && double.Parse(match.Groups[5].Value, invariant) == 0)
				throw new Exception(ErrorStatus.InvalidInput);
			double inches = (match.Groups[2].Success ? 12 * double.Parse(match.Groups[2].Value, invariant) : 0) +
				(match.Groups[3].Success ? double.Parse(match.Groups[3].Value, invariant) : 0) +
				(match.Groups[4].Success ? double.Parse(match.Groups[4].Value, invariant) / double.Parse(match.Groups[5].Value, invariant) : 0);
			return match.Groups[1].Success ? -inches : inches;
		}

		static string Decimals(double value, int precision)
		{
			double rounded = Math.Round(value, Math.Min(precision, 15), MidpointRounding.AwayFromZero);
			return (rounded == 0 ? 0 : rounded).ToString("0." + new string('#', precision), invariant);
		}

		/// <summary>Degrees as a whole count of the smallest unit the precision shows (a degree, minute, second or part of a second).</summary>
		static long ToUnits(double degrees, int precision, out long unitsPerDegree)
		{
			unitsPerDegree = precision == 0 ? 1 : precision <= 2 ? 60 : 3600 * (long)Math.Pow(10, Math.Max(precision - 4, 0));
			return (long)Math.Round(degrees * unitsPerDegree, MidpointRounding.AwayFromZero);
		}

		static string Dms(long units, long unitsPerDegree, int precision)
		{
			string text = (units / unitsPerDegree).ToString(invariant) + "d";
			if (precision == 0)
				return text;
			long unitsPerMinute = unitsPerDegree / 60;
			text += (units % unitsPerDegree / unitsPerMinute).ToString(invariant) + "'";
			if (precision <= 2)
				return text;
			return text + ((double)(units % unitsPerMinute) / (unitsPerMinute / 60)).ToString("0." + new string('#', Math.Max(precision - 4, 0)), invariant) + "\"";
		}

		static string Bearing(long units, long unitsPerDegree, int precision)
		{
			long quarter = 90 * unitsPerDegree;
			if (units % quarter == 0)
				return new[] { "E", "N", "W", "S" }[units / quarter];
			switch (units / quarter)
			{
				case 0:
					return "N " + Dms(quarter - units, unitsPerDegree, precision) + " E";
				case 1:
					return "N " + Dms(units - quarter, unitsPerDegree, precision) + " W";
				case 2:
					return "S " + Dms(3 * quarter - units, unitsPerDegree, precision) + " W";
				default:
					return "S " + Dms(units - 3 * quarter, unitsPerDegree, precision) + " E";
			}
		}

		static string Engineering(double value, int precision)
		{
			double inches = Math.Round(Math.Abs(value), Math.Min(precision, 15), MidpointRounding.AwayFromZero);
			long feet = (long)Math.Floor(inches / 12);
			inches = Math.Round(inches - 12 * feet, Math.Min(precision, 15), MidpointRounding.AwayFromZero);
			string sign = value < 0 && (feet != 0 || inches != 0) ? "-" : "";
			if (feet == 0)
				return sign + Decimals(inches, precision) + "\"";
			return sign + feet.ToString(invariant) + "'" + (inches == 0 ? "" : "-" + Decimals(inches, precision) + "\"");
		}

		static string Architectural(double value, int precision)
		{
			long denominator = 1L << Math.Min(precision, 30);
			long units = (long)Math.Round(Math.Abs(value) * denominator, MidpointRounding.AwayFromZero);
			long feet = units / (12 * denominator), rest = units % (12 * denominator);
			string sign = value < 0 && units != 0 ? "-" : "";
			if (feet == 0)
				return sign + Fraction(rest, denominator, false) + "\"";
			return sign + feet.ToString(invariant) + "'" + (rest == 0 ? "" : "-" + Fraction(rest, denominator, true) + "\"");
		}

		/// <summary>A count of 1/denominator as whole and a fraction in lowest terms; the whole 0 is left out unless asked for.</summary>
		static string Fraction(long units, long denominator, bool showZeroWhole)
		{
			long whole = units / denominator, numerator = units % denominator;
			if (numerator == 0)
				return whole.ToString(invariant);
			while (numerator % 2 == 0)
			{
				numerator /= 2;
				denominator /= 2;
			}
			string fraction = numerator.ToString(invariant) + "/" + denominator.ToString(invariant);
			return whole == 0 && !showZeroWhole ? fraction : whole.ToString(invariant) + " " + fraction;
		}
	}
}
