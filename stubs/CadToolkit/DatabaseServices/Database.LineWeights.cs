// Stands in for the drawing toolkit's database (Teigha.DatabaseServices.Database): line weights and the geographic coordinate system.
using System;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>Whether the number is one of the line weights (a standard width, by layer, by block or the default).</summary>
		public bool IsValidLineWeight(int weight)
		{
			return Enum.IsDefined(typeof(LineWeight), weight);
		}

		/// <summary>The standard width nearest to the number (the thinner of two as near); a negative number gives the thinnest.</summary>
		public LineWeight GetNearestLineWeight(int weight)
		{
			return Enum.GetValues(typeof(LineWeight)).Cast<LineWeight>().Where(w => w >= LineWeight.LineWeight000).OrderBy(w => Math.Abs((int)w - weight)).ThenBy(w => w).First();
		}

		/// <summary>Header value: the name of the drawing's geographic coordinate system, empty when it has none.</summary>
		public string CGEOCS { get; set; } = "";
	}
}
