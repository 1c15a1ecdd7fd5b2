// Stands in for the toolkit's circle (Teigha.DatabaseServices.Circle): its piece and its parts (arcs), beside Circle.cs.
using System;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public partial class Circle
	{
		internal override IEnumerable<CurvePiece> ExactPieces => new[] { CurvePiece.Round(Center, Radius, StartPoint, Normal, 2 * Math.PI) };

		internal override Curve Between(double from, double to)
		{
			return new Arc(Center, Normal, Radius, from, to);
		}
	}
}
