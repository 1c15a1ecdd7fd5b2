// Stands in for the toolkit's circular arc (Teigha.Geometry.CircularArc3d).
using System;

namespace Teigha.Geometry
{
	/// <summary>An arc about Center in the plane of Normal, from StartAngle to EndAngle measured from ReferenceVector.</summary>
	public partial class CircularArc3d : Curve3d
	{
		public CircularArc3d()
		{
			Normal = Vector3d.ZAxis;
			ReferenceVector = new Vector3d(1, 0, 0);
			EndAngle = 2 * Math.PI;
		}

		public CircularArc3d(Point3d center, Vector3d normal, Vector3d referenceVector, double radius, double startAngle, double endAngle)
		{
			Center = center;
			Normal = normal;
			ReferenceVector = referenceVector;
			Radius = radius;
			StartAngle = startAngle;
			EndAngle = endAngle;
		}

		/// <summary>The arc from the first point through the second to the third.</summary>
		public CircularArc3d(Point3d point1, Point3d point2, Point3d point3)
		{
			Vector3d a = point1 - point3, b = point2 - point3, axb = a.CrossProduct(b);
			Center = point3 + (b * a.DotProduct(a) - a * b.DotProduct(b)).CrossProduct(axb) * (1 / (2 * axb.DotProduct(axb)));
			Normal = (point2 - point1).CrossProduct(point3 - point2).GetNormal();
			ReferenceVector = (point1 - Center).GetNormal();
			Radius = (point1 - Center).Length;
			Vector3d end = point3 - Center;
			double angle = Math.Atan2(end.DotProduct(Normal.CrossProduct(ReferenceVector)), end.DotProduct(ReferenceVector));
			EndAngle = angle <= 0 ? angle + 2 * Math.PI : angle;
		}

		public Point3d Center { get; private set; }
		public Vector3d Normal { get; private set; }
		public Vector3d ReferenceVector { get; private set; }
		public double Radius { get; private set; }
		public double StartAngle { get; private set; }
		public double EndAngle { get; private set; }
	}
}
