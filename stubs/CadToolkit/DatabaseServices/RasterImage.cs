// Stands in for the toolkit's raster image (Teigha.DatabaseServices.RasterImage).
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// An image of ImageWidth by ImageHeight pixels shown Width by Height drawing units from Position
	/// (its lower left corner), turned by Rotation. The stand-in does not load image files: it keeps the
	/// image's name, path and display settings.
	/// </summary>
	public partial class RasterImage : Entity
	{
		public RasterImage() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; } = "";
		public string Path { get; set; } = "";
		public Point3d Position { get; set; }
		public double Rotation { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public double ImageWidth { get; set; }
		public double ImageHeight { get; set; }
		public sbyte Brightness { get; set; } = 50;
		public sbyte Contrast { get; set; } = 50;
		public sbyte Fade { get; set; }
		public bool ShowImage { get; set; } = true;
		public bool ImageTransparency { get; set; }
		public bool IsClipped { get; set; }
		public ClipBoundaryType ClipBoundaryType { get; set; } = ClipBoundaryType.Rectangle;
		public ImageDisplayOptions DisplayOptions { get; set; } = ImageDisplayOptions.Show;

		/// <summary>The size of a pixel in drawing units.</summary>
		public Vector2d Scale => new Vector2d(Width / Math.Max(1, ImageWidth), Height / Math.Max(1, ImageHeight));

		/// <summary>Position, with the image's bottom edge and left edge as axes; setting it takes the position, the size and the rotation from the origin and the axes.</summary>
		public CoordinateSystem3d Orientation
		{
			get => new CoordinateSystem3d(Position, new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0) * Width, new Vector3d(-Math.Sin(Rotation), Math.Cos(Rotation), 0) * Height);
			set
			{
				Position = value.Origin;
				Width = value.Xaxis.Length;
				Height = value.Yaxis.Length;
				double angle = Math.Atan2(value.Xaxis.Y, value.Xaxis.X);
				Rotation = angle < 0 ? angle + 2 * Math.PI : angle;
			}
		}

		/// <summary>From pixels (counted from the top left corner, rows going down) to drawing coordinates.</summary>
		public Matrix3d PixelToModelTransform
		{
			get
			{
				CoordinateSystem3d orientation = Orientation;
				return Matrix3d.AlignCoordinateSystem(Position + orientation.Yaxis, orientation.Xaxis * (1 / Math.Max(1, ImageWidth)), orientation.Yaxis * (-1 / Math.Max(1, ImageHeight)), Vector3d.ZAxis);
			}
		}

		internal override IEnumerable<Point3d> DefiningPoints
		{
			get
			{
				CoordinateSystem3d orientation = Orientation;
				return new[] { Position, Position + orientation.Xaxis, Position + orientation.Yaxis, Position + orientation.Xaxis + orientation.Yaxis };
			}
		}
	}
}
