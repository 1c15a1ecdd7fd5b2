// Stands in for the toolkit's 3D face (Teigha.DatabaseServices.Face).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A face on four corners (the last two the same for a triangle).</summary>
	public partial class Face : Entity
	{
		readonly Point3d[] vertices = new Point3d[4];

		public Face() : base(IntPtr.Zero, true)
		{
		}

		/// <summary>A face is stretched by its corners.</summary>
		public void GetStretchPoints(Point3dCollection stretchPoints)
		{
			foreach (Point3d vertex in vertices)
				stretchPoints.Add(vertex);
		}

		internal override IEnumerable<Point3d> DefiningPoints => vertices;

		/// <summary>The corners in the drawing file: x,y,z, split by ';'.</summary>
		[Saved]
		internal string Vertices
		{
			get => SavedAttribute.Join(vertices.Select(p => new[] { p.X, p.Y, p.Z }));
			set => SavedAttribute.Split(value).Select(n => new Point3d(n[0], n[1], n[2])).ToArray().CopyTo(vertices, 0);
		}
	}
}
