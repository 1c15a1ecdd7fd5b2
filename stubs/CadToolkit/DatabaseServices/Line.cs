// Stands in for the toolkit's line (Teigha.DatabaseServices.Line): the members its callers use beside Entities.cs.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Line
	{
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public double Thickness { get; set; }

		/// <summary>The angle of the line in the XY plane from the X axis, 0 to 2π.</summary>
		public double Angle
		{
			get
			{
				double angle = Math.Atan2(Delta.Y, Delta.X);
				return angle < 0 ? angle + 2 * Math.PI : angle;
			}
		}

		internal override IEnumerable<Point3d> DefiningPoints => new[] { StartPoint, EndPoint };
	}
}
