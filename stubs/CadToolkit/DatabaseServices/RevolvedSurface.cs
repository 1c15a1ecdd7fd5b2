// Stands in for the drawing toolkit's revolved surface (Teigha.DatabaseServices.RevolvedSurface).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A profile turned about an axis: it keeps the profile, the axis, the angles and the options.</summary>
	public class RevolvedSurface : Surface
	{
		public Entity RevolveEntity { get; private set; }
		public Point3d AxisPoint { get; set; }
		public Vector3d AxisDirection { get; set; }
		public double RevolveAngle { get; set; }
		public double StartAngle { get; private set; }
		public RevolveOptions RevolveOptions { get; set; }

		public void CreateRevolvedSurface(Entity revolveEntity, Point3d axisPoint, Vector3d axisDir, double revolveAngle, double startAngle, RevolveOptions revolveOptions)
		{
			RevolveEntity = revolveEntity;
			StartAngle = startAngle;
			SetRevolve(axisPoint, axisDir, revolveAngle, revolveOptions);
		}

		public void SetRevolve(Point3d axisPoint, Vector3d axisDir, double revolveAngle, RevolveOptions revolveOptions)
		{
			AxisPoint = axisPoint;
			AxisDirection = axisDir;
			RevolveAngle = revolveAngle;
			RevolveOptions = revolveOptions;
		}
	}
}
