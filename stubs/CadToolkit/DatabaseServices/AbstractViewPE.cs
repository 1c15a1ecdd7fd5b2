// Stands in for the drawing toolkit's view protocol (Teigha.DatabaseServices.AbstractViewPE): what a view's camera can be asked to do.
using System;
using Teigha.Geometry;
using Teigha.GraphicsSystem;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>Over a view record it sets and reads the record's camera; over a device's view, where nothing is rendered, there is no camera to move.</summary>
	public class AbstractViewPE : RXObject
	{
		readonly AbstractViewTableRecord record;

		public AbstractViewPE(View view) : base(IntPtr.Zero, true)
		{
		}

		public AbstractViewPE(AbstractViewTableRecord record) : base(IntPtr.Zero, true)
		{
			this.record = record;
		}

		public Point3d Target => record?.Target ?? Point3d.Origin;

		/// <summary>Sets the record's camera: the point looked at, the direction from it to the eye, the field's size and the offset of its centre; the up direction is not kept.</summary>
		public void SetView(Point3d target, Vector3d direction, Vector3d upVector, double fieldWidth, double fieldHeight, bool isPerspective, Vector2d viewOffset)
		{
			if (record == null)
				return;
			record.Target = target;
			record.ViewDirection = direction;
			record.Width = fieldWidth;
			record.Height = fieldHeight;
			record.PerspectiveEnabled = isPerspective;
			record.CenterPoint = new Point2d(viewOffset.X, viewOffset.Y);
		}

		/// <summary>Fits the view to what it shows; nothing is rendered, so there is no camera to move.</summary>
		public void ZoomExtents()
		{
		}
	}
}
