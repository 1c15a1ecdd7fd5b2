// Part of the CAD application stand-in: a LISP call typed at the command line, (name argument ...), and
// the printing of what the function gives back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace IntelliCAD.Runtime
{
	static class Lisp
	{
		/// <summary>
		/// The function's name and its arguments: an integer (Int32), a real (Double), a "string" (Text), or
		/// a quoted list of two or three numbers, '(x y [z]) (a point). Anything else is not understood (null).
		/// </summary>
		internal static string Parse(string line, out List<TypedValue> arguments)
		{
			arguments = new List<TypedValue>();
			string[] tokens = Regex.Matches(line, "\"(?:[^\"\\\\]|\\\\.)*\"|[()']|[^\\s()']+").Cast<Match>().Select(match => match.Value).ToArray();
			if (tokens.Length < 3 || tokens[0] != "(" || tokens[tokens.Length - 1] != ")")
				return null;
			for (int i = 2; i < tokens.Length - 1; i++)
			{
				if (tokens[i].StartsWith("\""))
					arguments.Add(new TypedValue((int)LispDataType.Text, Regex.Unescape(tokens[i].Substring(1, tokens[i].Length - 2))));
				else if (Int32.TryParse(tokens[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out int integer))
					arguments.Add(new TypedValue((int)LispDataType.Int32, integer));
				else if (Double.TryParse(tokens[i], NumberStyles.Float, CultureInfo.InvariantCulture, out double real))
					arguments.Add(new TypedValue((int)LispDataType.Double, real));
				else if (tokens[i] == "'" && i + 1 < tokens.Length && tokens[i + 1] == "(")
				{
					int end = Array.IndexOf(tokens, ")", i + 2);
					double[] numbers = tokens.Skip(i + 2).Take(end - i - 2).Select(token =>
						Double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out double n) ? n : Double.NaN).ToArray();
					if (end < 0 || numbers.Length < 2 || numbers.Length > 3 || numbers.Any(Double.IsNaN))
						return null;
					arguments.Add(numbers.Length == 2 ? new TypedValue((int)LispDataType.Point2d, new Point2d(numbers[0], numbers[1])) :
						new TypedValue((int)LispDataType._3dPoint, new Point3d(numbers[0], numbers[1], numbers[2])));
					i = end;
				}
				else
					return null;
			}
			return tokens[1];
		}

		/// <summary>A value as LISP prints it: nil for none, numbers, "strings", points and lists in parentheses.</summary>
		internal static string Format(object value)
		{
			switch (value)
			{
				case null:
					return "nil";
				case bool truth:
					return truth ? "T" : "nil";
				case string text:
					return "\"" + text + "\"";
				case double real:
					return Real(real);
				case Point2d point:
					return "(" + Real(point.X) + " " + Real(point.Y) + ")";
				case Point3d point:
					return "(" + Real(point.X) + " " + Real(point.Y) + " " + Real(point.Z) + ")";
				case TypedValue typed:
					return Format(typed.Value);
				case ResultBuffer list:
					return "(" + String.Join(" ", list.AsArray().Select(item => Format(item))) + ")";
				default:
					return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		static string Real(double value)
		{
			return value.ToString("0.0#####", CultureInfo.InvariantCulture);
		}
	}
}
