// Stands in for the toolkit's arc (Teigha.DatabaseServices.Arc): taking the shape of a geometric arc.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Arc
	{
		/// <summary>Only an open circular arc makes an arc; anything else is eWrongObjectType.</summary>
		public void SetFromGeCurve(Curve3d geCurve)
		{
			if (!(geCurve is CircularArc3d arc) || arc.IsClosed())
				throw new Runtime.Exception("eWrongObjectType");
			Center = arc.Center;
			Normal = arc.Normal;
			Radius = arc.Radius;
			Vector3d.Axes(arc.Normal, out Vector3d xAxis, out Vector3d yAxis);
			double offset = System.Math.Atan2(arc.ReferenceVector.DotProduct(yAxis), arc.ReferenceVector.DotProduct(xAxis));
			StartAngle = arc.StartAngle + offset;
			EndAngle = arc.EndAngle + offset;
		}
	}
}
