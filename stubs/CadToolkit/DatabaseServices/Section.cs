// Stands in for the toolkit's section plane (Teigha.DatabaseServices.Section).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Section : Entity
	{
		public Section() : base(IntPtr.Zero, true)
		{
		}

		readonly List<Point3d> vertices = new List<Point3d>();

		public string Name { get; set; } = "";
		public SectionState State { get; set; } = SectionState.Plane;
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public Vector3d VerticalDirection { get; set; } = Vector3d.ZAxis;
		public Vector3d ViewingDirection { get; set; } = new Vector3d(0, 1, 0);
		public double TopPlane { get; set; } = 1;
		public double BottomPlane { get; set; } = 1;
		double elevation;

		/// <summary>The height of the section line: that of its first vertex when made; set, the vertices move up or down with it.</summary>
		public double Elevation
		{
			get => elevation;
			set
			{
				for (int i = 0; i < vertices.Count; i++)
					vertices[i] += new Vector3d(0, 0, value - elevation);
				elevation = value;
			}
		}
		public Color IndicatorFillColor { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 1);
		public int IndicatorTransparency { get; set; } = 70;
		public bool IsLiveSectionEnabled { get; set; }
		public int NumVertices => vertices.Count;

		/// <summary>A new list of the section line's vertices.</summary>
		public Point3dCollection Boundary
		{
			get
			{
				var boundary = new Point3dCollection();
				vertices.ForEach(boundary.Add);
				return boundary;
			}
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
