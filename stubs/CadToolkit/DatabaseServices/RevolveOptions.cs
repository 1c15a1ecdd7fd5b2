// Stands in for the drawing toolkit's revolve settings (Teigha.DatabaseServices.RevolveOptions).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class RevolveOptions
	{
		public RevolveOptions()
		{
		}

		public RevolveOptions(RevolveOptions options)
		{
			CloseToAxis = options.CloseToAxis;
			DraftAngle = options.DraftAngle;
			TwistAngle = options.TwistAngle;
		}

		public bool CloseToAxis { get; internal set; }
		public double DraftAngle { get; internal set; }
		public double TwistAngle { get; internal set; }

		public object Clone()
		{
			return new RevolveOptions(this);
		}

		/// <summary>Whether the profile closes, whether both its ends lie on the axis, and whether it lies in a plane.</summary>
		public RevolveOptionsCheckRevolveCurveOut CheckRevolveCurve(Entity revEnt, Point3d axisPnt, Vector3d axisDir, bool displayErrorMessages)
		{
			return new RevolveOptionsCheckRevolveCurveOut((Curve)revEnt, new Line3d(axisPnt, axisDir));
		}
	}
}
