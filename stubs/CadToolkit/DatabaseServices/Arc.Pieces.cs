// Stands in for the toolkit's arc (Teigha.DatabaseServices.Arc): its piece and its parts, beside Arc.cs.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public partial class Arc
	{
		internal override IEnumerable<CurvePiece> ExactPieces => new[] { CurvePiece.Round(Center, Radius, StartPoint, Normal, EndParam - StartParam) };

		internal override Curve Between(double from, double to)
		{
			return new Arc(Center, Normal, Radius, from, to);
		}
	}
}
