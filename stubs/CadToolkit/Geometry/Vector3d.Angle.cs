// Stands in for the toolkit's 3D vector (Teigha.Geometry.Vector3d): the angle to another vector about a reference vector, beside Vector3d.cs.
using System;

namespace Teigha.Geometry
{
	public partial struct Vector3d
	{
		/// <summary>The angle from this vector to the other, counter-clockwise looking down the reference vector (0 to 2π).</summary>
		public double GetAngleTo(Vector3d vector, Vector3d referenceVector)
		{
			double angle = Math.Atan2(CrossProduct(vector).DotProduct(referenceVector.GetNormal()), DotProduct(vector));
			return angle < 0 ? angle + 2 * Math.PI : angle;
		}
	}
}
