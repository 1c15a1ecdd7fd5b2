// Stands in for the toolkit's line (Teigha.DatabaseServices.Line): its straight piece and its part between two parameters, beside Line.Parameters.cs.
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Line
	{
		internal override IEnumerable<CurvePiece> ExactPieces => new[] { CurvePiece.Straight(StartPoint, EndPoint) };

		internal override Curve Between(double from, double to)
		{
			return new Line(GetPointAtParameter(from), GetPointAtParameter(to));
		}
	}
}
