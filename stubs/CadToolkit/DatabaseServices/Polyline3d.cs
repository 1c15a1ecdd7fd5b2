// Stands in for the toolkit's 3D polyline (Teigha.DatabaseServices.Polyline3d).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A polyline of straight segments through PolylineVertex3d objects that it owns; vertex i sits at parameter i.</summary>
	public partial class Polyline3d : Curve, IEnumerable<ObjectId>
	{
		readonly List<ObjectId> vertices = new List<ObjectId>();

		public Polyline3d() : base(IntPtr.Zero, true)
		{
		}

		public bool Closed { get; set; }
		public Poly3dType PolyType { get; set; }
		public double Length => Segments.Length;

		public override double StartParam => 0;
		public override double EndParam => Segments.Count;

		/// <summary>As a curve's, but a polyline with no vertices has no geometry: eNullExtents.</summary>
		public override Vector3d GetFirstDerivative(double value)
		{
			if (!Vertices.Any())
				throw new Runtime.Exception("eNullExtents");
			return base.GetFirstDerivative(value);
		}

		public override Point3d GetPointAtParameter(double value)
		{
			return Segments.PointAt(value);
		}

		public override double GetDistanceAtParameter(double value)
		{
			return Segments.DistanceAt(value);
		}

		internal override void Own(DBObject obj)
		{
			vertices.Insert(insertAt < 0 ? vertices.Count : insertAt, obj.ObjectId);
		}

		internal override void Disown(DBObject obj)
		{
			vertices.Remove(obj.ObjectId);
		}

		internal override IEnumerable<Point3d> DefiningPoints => !Vertices.Any() ? Enumerable.Empty<Point3d>() : base.DefiningPoints;

		PolylineSegments Segments
		{
			get
			{
				Point3d[] points = Vertices.Select(v => v.Position).ToArray();
				return new PolylineSegments(points, new double[points.Length], Closed);
			}
		}

		public IEnumerator<ObjectId> GetEnumerator()
		{
			return vertices.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
