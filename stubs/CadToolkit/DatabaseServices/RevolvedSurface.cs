// Stands in for the drawing toolkit's revolved surface (Teigha.DatabaseServices.RevolvedSurface).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A profile turned about an axis: it keeps the profile, the axis, the angles and the options.</summary>
	public class RevolvedSurface : Surface
	{
		public Entity RevolveEntity { get; private set; }
		public Point3d AxisPosition { get; private set; }
		public Vector3d AxisVector { get; private set; }
		public double RevolveAngle { get; private set; }
		public double StartAngle { get; private set; }
		public RevolveOptions RevolveOptions { get; private set; }

		public void CreateRevolvedSurface(Entity revolveEntity, Point3d axisPoint, Vector3d axisDir, double revolveAngle, double startAngle, RevolveOptions revolveOptions)
		{
			RevolveEntity = revolveEntity;
			AxisPosition = axisPoint;
			AxisVector = axisDir;
			RevolveAngle = revolveAngle;
			StartAngle = startAngle;
			RevolveOptions = revolveOptions;
		}
	}
}
