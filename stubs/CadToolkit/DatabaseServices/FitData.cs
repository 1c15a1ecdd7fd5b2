// Stands in for the drawing toolkit's fit data of a spline (Teigha.DatabaseServices.FitData).
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>The points a spline is fitted through, its end tangents, degree and tolerance; two are equal when all of these are.</summary>
	public class FitData
	{
		readonly Point3dCollection fitPoints;

		public FitData(Vector3d startTangent, Vector3d endTangent, Point3dCollection fitPoints, int degree, double fitTolerance)
		{
			StartTangent = startTangent;
			EndTangent = endTangent;
			this.fitPoints = new Point3dCollection(fitPoints.ToArray());
			Degree = degree;
			FitTolerance = fitTolerance;
		}

		public int Degree { get; }
		public Vector3d StartTangent { get; }
		public Vector3d EndTangent { get; }
		public double FitTolerance { get; }
		public bool TangentsExist => !StartTangent.IsZeroLength() || !EndTangent.IsZeroLength();

		public Point3dCollection GetFitPoints()
		{
			return fitPoints;
		}

		public bool IsEqualTo(FitData other)
		{
			return !(other is null) && Degree == other.Degree && StartTangent == other.StartTangent && EndTangent == other.EndTangent &&
				FitTolerance == other.FitTolerance && fitPoints.SequenceEqual(other.fitPoints);
		}

		public static bool operator ==(FitData a, FitData b)
		{
			return a is null ? b is null : a.IsEqualTo(b);
		}

		public static bool operator !=(FitData a, FitData b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return IsEqualTo(obj as FitData);
		}

		public override int GetHashCode()
		{
			return Degree ^ fitPoints.Count;
		}
	}
}
