// Stands in for the toolkit's circular arc (Teigha.Geometry.CircularArc3d): its points, by the angle from ReferenceVector.
using System;

namespace Teigha.Geometry
{
	public partial class CircularArc3d
	{
		internal override Point3d PointAt(double parameter)
		{
			Vector3d yAxis = Normal.CrossProduct(ReferenceVector).GetNormal();
			return Center + ReferenceVector.GetNormal() * (Radius * Math.Cos(parameter)) + yAxis * (Radius * Math.Sin(parameter));
		}

		internal override Interval NaturalInterval => new Interval(StartAngle, EndAngle, 1e-12);
	}
}
