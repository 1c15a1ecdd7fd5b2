// Stands in for the toolkit's 3D transform (Teigha.Geometry.Matrix3d): the identity and transforming points and vectors, beside Matrix3d.cs.
namespace Teigha.Geometry
{
	public partial struct Matrix3d
	{
		/// <summary>A matrix made with no elements (default) is the identity.</summary>
		public static Matrix3d Identity => new Matrix3d(new[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1.0 });

		double[] Elements => elements ?? Identity.elements;

		/// <summary>The point moved by the matrix (its last column counts).</summary>
		internal Point3d Apply(Point3d point)
		{
			Vector3d moved = Apply(point.GetAsVector());
			double[] m = Elements;
			return new Point3d(moved.X + m[3], moved.Y + m[7], moved.Z + m[11]);
		}

		/// <summary>The vector turned and scaled by the matrix (its last column does not count).</summary>
		internal Vector3d Apply(Vector3d vector)
		{
			double[] m = Elements;
			return new Vector3d(m[0] * vector.X + m[1] * vector.Y + m[2] * vector.Z,
				m[4] * vector.X + m[5] * vector.Y + m[6] * vector.Z,
				m[8] * vector.X + m[9] * vector.Y + m[10] * vector.Z);
		}
	}
}
