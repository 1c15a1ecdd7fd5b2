// Part of the toolkit stand-in's file format: marks a property that the drawing file saves although
// it has no public setter (see DwgFile).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Teigha.DatabaseServices
{
	[AttributeUsage(AttributeTargets.Property)]
	sealed class SavedAttribute : Attribute
	{
		/// <summary>Rows of numbers as saved: numbers split by ',', rows by ';'.</summary>
		internal static string Join(IEnumerable<double[]> rows)
		{
			return String.Join(";", rows.Select(row => String.Join(",", row.Select(n => n.ToString("R", CultureInfo.InvariantCulture)))));
		}

		internal static IEnumerable<double[]> Split(string text)
		{
			return text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(row => row.Split(',').Select(n => Double.Parse(n, CultureInfo.InvariantCulture)).ToArray());
		}
	}
}
