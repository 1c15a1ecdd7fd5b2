// Stands in for the drawing toolkit's 3D vector (Teigha.Geometry.Vector3d): arithmetic, comparisons within tolerance, turns, reflections and projections.
using System;
using Teigha.Runtime;

namespace Teigha.Geometry
{
	public partial struct Vector3d
	{
		public Vector3d(double[] xyz) : this(xyz[0], xyz[1], xyz[2])
		{
		}

		/// <summary>The vector (x, y) in the plane's own axes.</summary>
		public Vector3d(PlanarEntity plane, Vector2d vector) : this(0, 0, 0)
		{
			this = plane.PointAt(new Point2d(vector.X, vector.Y)) - plane.PointAt(new Point2d(0, 0));
		}

		public double this[int index] => ToArray()[index];

		public double get_Coordinate(int index)
		{
			return this[index];
		}

		/// <summary>A new array each time.</summary>
		public double[] ToArray()
		{
			return new[] { X, Y, Z };
		}

		public double LengthSqrd => X * X + Y * Y + Z * Z;

		/// <summary>The index of the component of largest size.</summary>
		public int LargestElement
		{
			get
			{
				double[] xyz = ToArray();
				int largest = 0;
				for (int i = 1; i < 3; i++)
					if (Math.Abs(xyz[i]) > Math.Abs(xyz[largest]))
						largest = i;
				return largest;
			}
		}

		public Vector3d Add(Vector3d vector)
		{
			return this + vector;
		}

		public Vector3d Subtract(Vector3d vector)
		{
			return this - vector;
		}

		public Vector3d MultiplyBy(double factor)
		{
			return this * factor;
		}

		public Vector3d DivideBy(double divisor)
		{
			return this / divisor;
		}

		public Vector3d GetNormal(Tolerance tolerance)
		{
			return GetNormal();
		}

		/// <summary>The angle to the vector, counter-clockwise about the reference vector, from 0 up to 2 pi.</summary>
		public double GetAngleTo(Vector3d vector, Vector3d referenceVector)
		{
			double angle = GetAngleTo(vector);
			return CrossProduct(vector).DotProduct(referenceVector) < 0 ? 2 * Math.PI - angle : angle;
		}

		/// <summary>Turns the vector by the angle (radians, counter-clockwise looking down the axis).</summary>
		public Vector3d RotateBy(double angle, Vector3d axis)
		{
			return TransformBy(Matrix3d.Rotation(angle, axis, Point3d.Origin));
		}

		/// <summary>The vector's reflection in the plane with the given normal.</summary>
		public Vector3d Mirror(Vector3d normalToPlane)
		{
			Vector3d n = normalToPlane.GetNormal();
			return this - n * (2 * DotProduct(n));
		}

		/// <summary>The vector's projection on the plane with the given normal, along the normal.</summary>
		public Vector3d OrthoProjectTo(Vector3d planeNormal)
		{
			Vector3d n = planeNormal.GetNormal();
			return this - n * DotProduct(n);
		}

		/// <summary>The vector's projection on the plane with the given normal, along the direction; a direction in the plane is refused.</summary>
		public Vector3d ProjectTo(Vector3d planeNormal, Vector3d projectDirection)
		{
			double along = planeNormal.DotProduct(projectDirection);
			if (Math.Abs(along) <= Tolerance.Global.EqualVector * planeNormal.Length * projectDirection.Length)
				throw new Runtime.Exception(ErrorStatus.InvalidAxis);
			return this - projectDirection * (DotProduct(planeNormal) / along);
		}

		public bool IsUnitLength()
		{
			return IsUnitLength(Tolerance.Global);
		}

		public bool IsUnitLength(Tolerance tolerance)
		{
			return Math.Abs(Length - 1) <= tolerance.EqualVector;
		}

		public bool IsZeroLength(Tolerance tolerance)
		{
			return Length <= tolerance.EqualVector;
		}

		public bool IsPerpendicularTo(Vector3d vector, Tolerance tolerance)
		{
			return Math.Abs(GetNormal().DotProduct(vector.GetNormal())) <= tolerance.EqualVector;
		}

		public bool IsCodirectionalTo(Vector3d vector)
		{
			return IsCodirectionalTo(vector, Tolerance.Global);
		}

		public bool IsCodirectionalTo(Vector3d vector, Tolerance tolerance)
		{
			return IsParallelTo(vector, tolerance) && DotProduct(vector) > 0;
		}

		public static Vector3d operator *(Matrix3d matrix, Vector3d vector)
		{
			return matrix.Apply(vector);
		}
	}
}
