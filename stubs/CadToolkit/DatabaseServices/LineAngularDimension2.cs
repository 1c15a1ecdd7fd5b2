// Stands in for the toolkit's two-line angular dimension (Teigha.DatabaseServices.LineAngularDimension2).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the angle between its two lines.</summary>
	public partial class LineAngularDimension2 : Dimension
	{
		public LineAngularDimension2() : base(IntPtr.Zero, true)
		{
		}

		public Point3d XLine1Start { get; set; }
		public Point3d XLine1End { get; set; }
		public Point3d XLine2Start { get; set; }
		public Point3d XLine2End { get; set; }
		public Point3d ArcPoint { get; set; }

		public override double Measurement => AngleAt(XLine1Start, XLine1End, XLine1Start + (XLine2End - XLine2Start));

		internal override IEnumerable<Point3d> DefiningPoints => base.DefiningPoints.Concat(new[] { XLine1Start, XLine1End, XLine2Start, XLine2End, ArcPoint });
	}
}
