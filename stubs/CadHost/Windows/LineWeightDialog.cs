// Stands in for the CAD application's lineweight dialog (IntelliCAD.Windows.LineWeightDialog): the lineweights to choose from.
using System;
using System.Linq;
using Teigha.DatabaseServices;

namespace IntelliCAD.Windows
{
	public class LineWeightDialog
	{
		public bool IncludeByBlockByLayer { get; set; }
		public LineWeight LineWeight { get; set; }

		/// <summary>Lists the lineweights (ByBlock and ByLayer only when included); true when one was chosen.</summary>
		public bool? ShowModal()
		{
			LineWeight[] weights = Enum.GetValues(typeof(LineWeight)).Cast<LineWeight>()
				.Where(weight => IncludeByBlockByLayer || weight != LineWeight.ByBlock && weight != LineWeight.ByLayer).ToArray();
			int chosen = ListDialog.Choose("Lineweight", weights.Select(weight => weight.ToString()).ToArray(), Array.IndexOf(weights, LineWeight));
			if (chosen < 0)
				return false;
			LineWeight = weights[chosen];
			return true;
		}
	}
}
