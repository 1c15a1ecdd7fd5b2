// Stands in for the toolkit's ellipse (Teigha.DatabaseServices.Ellipse): its parts, beside Ellipse.cs.
using System;

namespace Teigha.DatabaseServices
{
	public partial class Ellipse
	{
		/// <summary>The elliptical arc between the parameters (angles from the major axis to the points there).</summary>
		internal override Curve Between(double from, double to)
		{
			return new Ellipse(Center, Normal, MajorAxis, RadiusRatio, AngleAt(from), AngleAt(to));
		}

		double AngleAt(double parameter)
		{
			return Math.Atan2(MinorRadius * Math.Sin(parameter), MajorRadius * Math.Cos(parameter));
		}
	}
}
