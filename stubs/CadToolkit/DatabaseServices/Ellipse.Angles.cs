// Stands in for the toolkit's ellipse (Teigha.DatabaseServices.Ellipse): setting it at once, and between its angles and parameters.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Ellipse
	{
		/// <summary>An ellipse with no major radius.</summary>
		public bool IsNull => MajorRadius == 0;

		public void Set(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
		{
			Center = center;
			Normal = unitNormal;
			MajorAxis = majorAxis;
			RadiusRatio = radiusRatio;
			StartAngle = startAngle;
			EndAngle = endAngle;
		}

		public double GetParameterAtAngle(double angle)
		{
			return ParameterAtAngle(angle);
		}

		/// <summary>The angle from the major axis of the point at the parameter.</summary>
		public double GetAngleAtParameter(double value)
		{
			return Math.Atan2(MinorRadius * Math.Sin(value), MajorRadius * Math.Cos(value));
		}
	}
}
