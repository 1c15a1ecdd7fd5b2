// Stands in for the toolkit's entities (Teigha.DatabaseServices): moving, turning and scaling them by a
// transform (Entity.TransformBy, beside Entity.Defaults.cs), and their highlighting, which the console has nothing to show with.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>Nothing is drawn, so there is nothing to highlight.</summary>
		public void Highlight()
		{
		}

		public void Unhighlight()
		{
		}
	}

	public partial class Arc
	{
		/// <summary>The arc keeps its ends: the angles are those of its moved ends in its moved plane.</summary>
		public override void TransformBy(Matrix3d transform)
		{
			Point3d start = StartPoint.TransformBy(transform), end = EndPoint.TransformBy(transform);
			Vector3d.Axes(Normal, out Vector3d xAxis, out Vector3d yAxis);
			Radius *= xAxis.TransformBy(transform).Length;
			Normal = Normal.TransformBy(transform).GetNormal();
			Center = Center.TransformBy(transform);
			var plane = new Plane(Center, Normal);
			StartAngle = (start - Center).AngleOnPlane(plane);
			EndAngle = (end - Center).AngleOnPlane(plane);
		}
	}

	public partial class Ellipse
	{
		public override void TransformBy(Matrix3d transform)
		{
			MajorAxis = MajorAxis.TransformBy(transform);
			Normal = Normal.TransformBy(transform).GetNormal();
			Center = Center.TransformBy(transform);
		}
	}

	public partial class DBText
	{
		public override void TransformBy(Matrix3d transform)
		{
			Position = Position.TransformBy(transform);
		}
	}
}
