// Stands in for the CAD application's helpers (IntelliCAD.Internal.Utils): first and last entity,
// selecting, coordinates, block images. Nothing is rendered: an image is blank, in its background colour.
using System;
using System.Drawing;
using System.Linq;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.Internal
{
	public static class Utils
	{
		/// <summary>The first entity of model space, or Null.</summary>
		public static ObjectId EntFirst()
		{
			return Editor.CurrentSpace().FirstOrDefault();
		}

		/// <summary>The last entity of model space, or Null.</summary>
		public static ObjectId EntLast()
		{
			return Editor.CurrentSpace().LastOrDefault();
		}

		/// <summary>Makes the objects the selection a command starts with.</summary>
		public static void SelectObjects(ObjectId[] objectIds)
		{
			Editor.SetImpliedSelection(new SelectionSet(objectIds.Where(id => !id.IsNull).Distinct().ToArray()));
		}

		/// <summary>The console has no drawing view to focus.</summary>
		public static void SetFocusToDwgView()
		{
		}

		/// <summary>
		/// A point of the user coordinate system in display coordinates: the console's view looks down the Z axis
		/// at the origin untwisted, so display coordinates are world coordinates.
		/// </summary>
		public static Point3d UcsToDisplay(Point3d point, bool displacement)
		{
			return point.TransformBy(Editor.CurrentUserCoordinateSystem);
		}

		/// <summary>A bitmap handle of the block's image, the given size, in the background colour.</summary>
		public static IntPtr GetBlockImage(ObjectId blockId, int width, int height, Teigha.Colors.Color background)
		{
			using (Bitmap image = Enviroments.Blank(width, height, background))
				return image.GetHbitmap();
		}

		static Editor Editor => Application.DocumentManager.MdiActiveDocument.Editor;
	}
}
