// Stands in for the toolkit's settings of a modeler's triangulation (Teigha.ModelerGeometry.TriangulationParams): compared by value.
namespace Teigha.ModelerGeometry
{
	public class TriangulationParams
	{
		public TriangulationParams(bool useTesselation)
		{
			UseTesselation = useTesselation;
		}

		public bool UseTesselation { get; set; }
		public uint MaxNumGridLines { get; set; }
		public double NormalTolerance { get; set; }
		public double GridAspectRatio { get; set; }
		public uint PointsPerEdge { get; set; }
		public bool FastMode { get; set; }
		public int BetweenKnots { get; set; }
		public double MaxFacetEdgeLength { get; set; }
		public double SurfaceTolerance { get; set; }
		public bool RecalculateSurfaceTolerance { get; set; }

		internal TriangulationParams Copy() => (TriangulationParams)MemberwiseClone();

		public static bool operator ==(TriangulationParams a, TriangulationParams b) => ReferenceEquals(a, b) || a is object && a.Equals(b);
		public static bool operator !=(TriangulationParams a, TriangulationParams b) => !(a == b);

		public override bool Equals(object obj)
		{
			return obj is TriangulationParams other && UseTesselation == other.UseTesselation && MaxNumGridLines == other.MaxNumGridLines &&
				NormalTolerance == other.NormalTolerance && GridAspectRatio == other.GridAspectRatio && PointsPerEdge == other.PointsPerEdge &&
				FastMode == other.FastMode && BetweenKnots == other.BetweenKnots && MaxFacetEdgeLength == other.MaxFacetEdgeLength &&
				SurfaceTolerance == other.SurfaceTolerance && RecalculateSurfaceTolerance == other.RecalculateSurfaceTolerance;
		}

		public override int GetHashCode()
		{
			return UseTesselation.GetHashCode() ^ SurfaceTolerance.GetHashCode() ^ (int)MaxNumGridLines;
		}
	}
}
