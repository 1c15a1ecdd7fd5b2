// Stands in for the drawing toolkit's 2D vector (Teigha.Geometry.Vector2d): arithmetic, comparisons within tolerance, turns and reflections.
using System;

namespace Teigha.Geometry
{
	public partial struct Vector2d
	{
		public Vector2d(double[] xy) : this(xy[0], xy[1])
		{
		}

		public double this[int index] => ToArray()[index];

		public double get_Coordinate(int index)
		{
			return this[index];
		}

		/// <summary>A new array each time.</summary>
		public double[] ToArray()
		{
			return new[] { X, Y };
		}

		public double LengthSqrd => X * X + Y * Y;

		public Vector2d Add(Vector2d vector)
		{
			return this + vector;
		}

		public Vector2d Subtract(Vector2d vector)
		{
			return this - vector;
		}

		public Vector2d Negate()
		{
			return -this;
		}

		public Vector2d MultiplyBy(double factor)
		{
			return this * factor;
		}

		public Vector2d DivideBy(double divisor)
		{
			return new Vector2d(X / divisor, Y / divisor);
		}

		/// <summary>
		/// The tolerance is ignored here. Only an exactly zero vector comes back unchanged, while
		/// the toolkit also returns the vector as it is when it is shorter than
		/// tolerance.EqualVector.
		/// </summary>
		public Vector2d GetNormal(Tolerance tolerance)
		{
			return GetNormal();
		}

		/// <summary>The vector turned a quarter turn counter-clockwise.</summary>
		public Vector2d GetPerpendicularVector()
		{
			return new Vector2d(-Y, X);
		}

		/// <summary>The angle to the vector, from 0 to pi.</summary>
		public double GetAngleTo(Vector2d vector)
		{
			return Math.Abs(Math.Atan2(X * vector.Y - Y * vector.X, DotProduct(vector)));
		}

		/// <summary>Turns the vector by the angle (radians, counter-clockwise).</summary>
		public Vector2d RotateBy(double angle)
		{
			double c = Math.Cos(angle), s = Math.Sin(angle);
			return new Vector2d(X * c - Y * s, X * s + Y * c);
		}

		/// <summary>The vector's reflection in the line along the axis.</summary>
		public Vector2d Mirror(Vector2d line)
		{
			Vector2d axis = line.GetNormal();
			return axis * (2 * DotProduct(axis)) - this;
		}

		public Vector2d TransformBy(Matrix2d matrix)
		{
			return matrix.Apply(this);
		}

		public bool IsUnitLength()
		{
			return IsUnitLength(Tolerance.Global);
		}

		public bool IsUnitLength(Tolerance tolerance)
		{
			return Math.Abs(Length - 1) <= tolerance.EqualVector;
		}

		public bool IsZeroLength()
		{
			return IsZeroLength(Tolerance.Global);
		}

		public bool IsZeroLength(Tolerance tolerance)
		{
			return Length <= tolerance.EqualVector;
		}

		public bool IsParallelTo(Vector2d vector)
		{
			return IsParallelTo(vector, Tolerance.Global);
		}

		public bool IsParallelTo(Vector2d vector, Tolerance tolerance)
		{
			Vector2d a = GetNormal(), b = vector.GetNormal();
			return Math.Abs(a.X * b.Y - a.Y * b.X) <= tolerance.EqualVector;
		}

		public bool IsCodirectionalTo(Vector2d vector)
		{
			return IsCodirectionalTo(vector, Tolerance.Global);
		}

		public bool IsCodirectionalTo(Vector2d vector, Tolerance tolerance)
		{
			return IsParallelTo(vector, tolerance) && DotProduct(vector) > 0;
		}

		public bool IsPerpendicularTo(Vector2d vector)
		{
			return IsPerpendicularTo(vector, Tolerance.Global);
		}

		public bool IsPerpendicularTo(Vector2d vector, Tolerance tolerance)
		{
			return Math.Abs(GetNormal().DotProduct(vector.GetNormal())) <= tolerance.EqualVector;
		}

		public static Vector2d operator /(Vector2d vector, double divisor)
		{
			return vector.DivideBy(divisor);
		}

		public static Vector2d operator *(Matrix2d matrix, Vector2d vector)
		{
			return matrix.Apply(vector);
		}
	}
}
