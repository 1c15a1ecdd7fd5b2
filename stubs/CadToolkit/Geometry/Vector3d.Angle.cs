// Stands in for the toolkit's 3D vector (Teigha.Geometry.Vector3d): the angle to another vector, its unit vector, dot product and transform, beside Vector3d.cs.
using System;

namespace Teigha.Geometry
{
	public partial struct Vector3d
	{
		/// <summary>The angle from this vector to the other, counter-clockwise looking down the reference vector (0 to 2π).</summary>
		public double GetAngleTo(Vector3d vector, Vector3d referenceVector)
		{
			double angle = Math.Atan2(Cross(vector).Dot(referenceVector.Normal()), Dot(vector));
			return angle < 0 ? angle + 2 * Math.PI : angle;
		}

		public Vector3d GetNormal()
		{
			return Normal();
		}

		public double DotProduct(Vector3d vector)
		{
			return Dot(vector);
		}

		public Vector3d TransformBy(Matrix3d leftSide)
		{
			return leftSide.Apply(this);
		}
	}
}
