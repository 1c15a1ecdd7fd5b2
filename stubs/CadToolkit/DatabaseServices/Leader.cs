// Stands in for the toolkit's leader (Teigha.DatabaseServices.Leader).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Leader : Curve
	{
		public Leader() : base(IntPtr.Zero, true)
		{
		}

		readonly List<Point3d> vertices = new List<Point3d>();

		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public bool HasArrowHead { get; set; } = true;
		public bool IsSplined { get; set; }
		public ObjectId Annotation { get; set; }
		public AnnotationType AnnoType { get; set; } = AnnotationType.NoAnnotation;
		public Vector3d AnnotationOffset { get; set; }
		public string DimensionStyleName { get; set; } = "Standard";
		public double Dimasz { get; set; } = 0.18;
		public Color Dimclrd { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public double Dimgap { get; set; } = 0.09;
		public LineWeight Dimlwd { get; set; } = LineWeight.ByBlock;
		public bool Dimsah { get; set; }
		public double Dimscale { get; set; } = 1;
		public int Dimtad { get; set; }
		public double Dimtxt { get; set; } = 0.18;
		public int NumVertices => vertices.Count;
		public Point3d FirstVertex => vertices.Count == 0 ? new Point3d() : vertices[0];
		public Point3d LastVertex => vertices.Count == 0 ? new Point3d() : vertices[vertices.Count - 1];

		/// <summary>The annotation is not measured here: a leader with one has no annotation size.</summary>
		public double AnnoWidth => 0;
		public double AnnoHeight => 0;

		public override double StartParam => 0;
		public override double EndParam => Math.Max(0, vertices.Count - 1);

		/// <summary>Vertex i sits at parameter i; the leader runs straight between them.</summary>
		public override Point3d GetPointAtParameter(double value)
		{
			if (vertices.Count == 0)
				throw new Runtime.Exception("eDegenerateGeometry: the leader has no vertices.");
			int i = Math.Max(0, Math.Min((int)Math.Floor(value), vertices.Count - 2));
			// IsSplined is never read here, so a splined leader still gives points on straight
			// pieces between its vertices; in the toolkit, a splined leader curves through them.
			return vertices.Count == 1 ? vertices[0] : vertices[i] + (vertices[i + 1] - vertices[i]) * (value - i);
		}

		internal override IEnumerable<Point3d> DefiningPoints => vertices;

		/// <summary>The vertices in the drawing file: x,y,z, split by ';'.</summary>
		[Saved]
		internal string Vertices
		{
			get => SavedAttribute.Join(vertices.Select(p => new[] { p.X, p.Y, p.Z }));
			set
			{
				vertices.Clear();
				vertices.AddRange(SavedAttribute.Split(value).Select(n => new Point3d(n[0], n[1], n[2])));
			}
		}
	}
}
