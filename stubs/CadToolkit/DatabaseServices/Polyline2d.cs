// Stands in for the toolkit's 2D polyline (Teigha.DatabaseServices.Polyline2d).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A polyline whose vertices are Vertex2d objects that it owns; its segments are those of its simple vertices.</summary>
	public partial class Polyline2d : Curve, IEnumerable<ObjectId>
	{
		readonly List<ObjectId> vertices = new List<ObjectId>();

		public Polyline2d() : base(IntPtr.Zero, true)
		{
		}

		public bool Closed { get; set; }

		public override double StartParam => 0;
		public override double EndParam => Segments.Count;
		public override double Area => Segments.Area;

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

		/// <summary>
		/// This value is only stored: setting it changes no vertex's width, whereas the toolkit
		/// sets every vertex's start and end width to it.
		/// </summary>
		public double ConstantWidth { get; set; }
		public double DefaultStartWidth { get; set; }
		public double DefaultEndWidth { get; set; }
		public double Elevation { get; set; }
		public bool LinetypeGenerationOn { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public Poly2dType PolyType { get; set; }
		public double Thickness { get; set; }
		public double Length => Segments.Length;

		internal override IEnumerable<Point3d> DefiningPoints => !Vertices.Any() ? Enumerable.Empty<Point3d>() : base.DefiningPoints;

		PolylineSegments Segments
		{
			get
			{
				Vertex2d[] simple = Vertices.Where(v => v.VertexType != Vertex2dType.SplineVertex).ToArray();
				return new PolylineSegments(simple.Select(v => v.Position).ToArray(), simple.Select(v => v.Bulge).ToArray(), Closed);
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
