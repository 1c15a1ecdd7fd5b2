// Stands in for the toolkit's shape (Teigha.DatabaseServices.Shape).
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class Shape : Entity
	{
		public Shape() : base(IntPtr.Zero, true)
		{
		}

		public Shape(Point3d position, double size, double rotation, double widthFactor) : this()
		{
			Position = position;
			Size = size;
			Rotation = rotation;
			WidthFactor = widthFactor;
		}

		public string Name { get; set; } = "";
		public int ShapeNumber { get; set; }
		public ObjectId StyleId { get; set; }

		/// <summary>The text style (shape file) the shape number is looked up in.</summary>
		public ObjectId ShapeIndex => StyleId;
		public Point3d Position { get; set; }
		public double Size { get; set; } = 1;
		public double Rotation { get; set; }
		public double Oblique { get; set; }
		public double WidthFactor { get; set; } = 1;
		public double Thickness { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;

		internal override IEnumerable<Point3d> DefiningPoints => new[] { Position };
	}
}
