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

	public partial class Line
	{
		public override void TransformBy(Matrix3d transform)
		{
			StartPoint = StartPoint.TransformBy(transform);
			EndPoint = EndPoint.TransformBy(transform);
		}
	}

	public partial class Circle
	{
		public override void TransformBy(Matrix3d transform)
		{
			Vector3d.Axes(Normal, out Vector3d xAxis, out Vector3d yAxis);
			Radius *= transform.Transform(xAxis).Length;
			Normal = transform.Transform(Normal).Normal();
			Center = Center.TransformBy(transform);
		}
	}

	public partial class Arc
	{
		/// <summary>The arc keeps its ends: the angles are those of its moved ends in its moved plane.</summary>
		public override void TransformBy(Matrix3d transform)
		{
			Point3d start = StartPoint.TransformBy(transform), end = EndPoint.TransformBy(transform);
			Vector3d.Axes(Normal, out Vector3d xAxis, out Vector3d yAxis);
			Radius *= transform.Transform(xAxis).Length;
			Normal = transform.Transform(Normal).Normal();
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
			MajorAxis = transform.Transform(MajorAxis);
			Normal = transform.Transform(Normal).Normal();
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
