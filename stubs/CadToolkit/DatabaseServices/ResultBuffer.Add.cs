// Stands in for the toolkit's result buffer (Teigha.DatabaseServices.ResultBuffer): the saved form, beside ResultBuffer.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class ResultBuffer
	{
		/// <summary>The values as the drawing file keeps them: "code value", one a line.</summary>
		internal static string Save(IEnumerable<TypedValue> values)
		{
			return String.Join("\n", values.Select(v => v.TypeCode + " " + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
		}

		/// <summary>The values read back, each of the type its group code stands for.</summary>
		internal static IEnumerable<TypedValue> Load(string text)
		{
			foreach (string line in text.Split('\n'))
			{
				int space = line.IndexOf(' ');
				short code = Int16.Parse(line.Substring(0, space), CultureInfo.InvariantCulture);
				string value = line.Substring(space + 1);
				if (code >= 10 && code <= 59 || code >= 1010 && code <= 1059)
					yield return new TypedValue(code, Double.Parse(value, CultureInfo.InvariantCulture));
				else if (code >= 60 && code <= 79 || code == 1070)
					yield return new TypedValue(code, Int16.Parse(value, CultureInfo.InvariantCulture));
				else if (code >= 90 && code <= 99 || code == 1071)
					yield return new TypedValue(code, Int32.Parse(value, CultureInfo.InvariantCulture));
				else
					yield return new TypedValue(code, value);
			}
		}
	}
}
