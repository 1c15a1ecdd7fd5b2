// Stands in for the toolkit's line (Teigha.DatabaseServices.Line): its curve members, beside Entities.cs.
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>The parameter is the distance from the start point.</summary>
	public partial class Line
	{
		public override double StartParam => 0;
		public override double EndParam => Length;

		public override Point3d GetPointAtParameter(double value)
		{
			return StartPoint + (EndPoint - StartPoint) * (value / Length);
		}

		public override double GetDistanceAtParameter(double value)
		{
			return value;
		}

		internal override IEnumerable<CurvePiece> Pieces => new[] { CurvePiece.Straight(StartPoint, EndPoint, 0, Length) };

		internal override Curve Between(double from, double to)
		{
			return new Line(GetPointAtParameter(from), GetPointAtParameter(to));
		}
	}
}
