// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the plane it lies in.
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>The plane of the defining points; for points on one line, a plane through that line.</summary>
		public Plane GetPlane()
		{
			Planarity planarity = Flatness(out Point3d point, out Vector3d vector);
			if (planarity == Planarity.NonPlanar)
				throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "eNonPlanarEntity");
			return new Plane(point, planarity == Planarity.Linear ? vector.GetPerpendicularVector() : vector);
		}

		/// <summary>
		/// How the defining points lie: on one line (a point of it and its direction), in one plane (a point
		/// of it and its normal; a single point lies in the XY plane), or neither.
		/// </summary>
		internal Planarity Flatness(out Point3d point, out Vector3d vector)
		{
			Point3d[] points = DefiningPoints.ToArray();
			Point3d first = points.Length == 0 ? Point3d.Origin : points[0];
			point = first;
			vector = Vector3d.ZAxis;
			Vector3d direction = points.Select(p => p - first).FirstOrDefault(v => v.Length > Tolerance.Global.EqualPoint);
			if (direction.Length <= Tolerance.Global.EqualPoint)
				return Planarity.Planar;
			Vector3d normal = points.Select(p => direction.CrossProduct(p - first)).FirstOrDefault(v => v.Length > Tolerance.Global.EqualVector * direction.Length);
			if (normal.Length == 0)
			{
				vector = direction.GetNormal();
				return Planarity.Linear;
			}
			vector = normal.GetNormal();
			return IsPlanar ? Planarity.Planar : Planarity.NonPlanar;
		}
	}
}
