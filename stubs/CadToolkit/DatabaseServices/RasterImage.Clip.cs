// Stands in for the toolkit's raster image (Teigha.DatabaseServices.RasterImage): its image definition, size in pixels, corners and clip boundary.
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>The clip boundary is in pixels; without a clip it is the whole image.</summary>
	public partial class RasterImage
	{
		Point2dCollection clipBoundary;

		public ObjectId ImageDefId { get; set; }

		/// <summary>Shows the definition's image: takes its id and its file.</summary>
		public void AssociateRasterDef(RasterImageDef imageDef)
		{
			ImageDefId = imageDef.ObjectId;
			Path = imageDef.SourceFileName;
		}

		/// <summary>The image's size in pixels (the stand-in loads no image file, so the cached size is the size).</summary>
		public Vector2d ImageSize(bool bGetCachedValue)
		{
			return new Vector2d(ImageWidth, ImageHeight);
		}

		/// <summary>The corners of the image, counter-clockwise from Position.</summary>
		public Point3dCollection GetVertices()
		{
			CoordinateSystem3d orientation = Orientation;
			return new Point3dCollection(new[] { Position, Position + orientation.Xaxis, Position + orientation.Xaxis + orientation.Yaxis, Position + orientation.Yaxis });
		}

		public Point2dCollection GetClipBoundary()
		{
			return clipBoundary ?? WholeImage();
		}

		public void SetClipBoundary(ClipBoundaryType type, Point2dCollection boundary)
		{
			ClipBoundaryType = type;
			clipBoundary = new Point2dCollection(boundary.ToArray());
			IsClipped = true;
		}

		/// <summary>Clips to the rectangle from the image's first pixel to the corner given, in pixels.</summary>
		public void SetClipBoundary(Vector2d corner)
		{
			SetClipBoundary(ClipBoundaryType.Rectangle, new Point2dCollection(new[] { new Point2d(0, 0), new Point2d(corner.X, corner.Y) }));
		}

		public void SetClipBoundaryToWholeImage()
		{
			ClipBoundaryType = ClipBoundaryType.Rectangle;
			clipBoundary = null;
			IsClipped = false;
		}

		Point2dCollection WholeImage()
		{
			return new Point2dCollection(new[] { new Point2d(-0.5, -0.5), new Point2d(ImageWidth - 0.5, ImageHeight - 0.5) });
		}
	}
}
