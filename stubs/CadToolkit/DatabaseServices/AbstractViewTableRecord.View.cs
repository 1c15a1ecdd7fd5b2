// Stands in for the toolkit's view or viewport record (Teigha.DatabaseServices.AbstractViewTableRecord): its camera, and a coordinate system of an orthographic view.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class AbstractViewTableRecord
	{
		public Point3d Target { get; set; }
		public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
		public double Height { get; set; } = 1;
		public double Width { get; set; } = 1;
		public Point2d CenterPoint { get; set; }
		public bool PerspectiveEnabled { get; set; }

		/// <summary>The orthographic view whose coordinate system the record has; none once set otherwise.</summary>
		public OrthographicView UcsOrthographic { get; set; }

		/// <summary>The coordinate system of the view at the origin: the left view looks along +X, with -Y across and Z up.</summary>
		public void SetUcs(OrthographicView view)
		{
			if (view == OrthographicView.LeftView)
				SetUcs(Point3d.Origin, -Vector3d.YAxis, Vector3d.ZAxis);
			else
				SetUcs(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis);
			UcsOrthographic = view;
		}
	}
}
