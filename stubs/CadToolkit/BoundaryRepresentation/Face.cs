// Stands in for the drawing toolkit's boundary face (Teigha.BoundaryRepresentation.Face).
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Surface = Teigha.Geometry.Surface;

namespace Teigha.BoundaryRepresentation
{
	/// <summary>A face of a boundary; with no solid modelling it has no surface and no loops.</summary>
	public class Face : BrepEntity
	{
		public Face(FullSubentityPath subentityPath) : base(subentityPath)
		{
		}

		public Surface Surface => null;
		public bool IsOrientToSurface => true;
		public FaceLoopCollection Loops => new FaceLoopCollection();

		public Surface GetSurfaceAsNurb()
		{
			return null;
		}

		public ExternalBoundedSurface[] GetSurfaceAsTrimmedNurbs()
		{
			return new ExternalBoundedSurface[0];
		}

		public double GetArea()
		{
			return 0;
		}

		public double GetArea(double tolerance)
		{
			return 0;
		}

		public double GetArea(double tolerance, out double tolAchieved)
		{
			tolAchieved = 0;
			return 0;
		}
	}
}
