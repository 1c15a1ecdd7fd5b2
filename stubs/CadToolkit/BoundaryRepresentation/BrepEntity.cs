// Stands in for the drawing toolkit's boundary representation entity (Teigha.BoundaryRepresentation.BrepEntity).
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.BoundaryRepresentation
{
	/// <summary>
	/// A piece of a solid's boundary. Boundary representation is not rebuilt in the stand-in: an
	/// entity has no topology, so every measure is zero, every search finds nothing and a point
	/// is outside.
	/// </summary>
	public abstract class BrepEntity : DisposableWrapper
	{
		protected BrepEntity() : base(IntPtr.Zero, true)
		{
		}

		protected BrepEntity(FullSubentityPath subentityPath) : this()
		{
			SubentityPath = subentityPath;
		}

		public FullSubentityPath SubentityPath { get; }
		public ValidationLevel ValidationLevel { get; set; }
		public bool IsNull => true;
		public BoundBlock3d BoundBlock => new BoundBlock3d();

		public bool CheckEntity()
		{
			return true;
		}

		public double GetPerimeterLength()
		{
			return 0;
		}

		public double GetSurfaceArea()
		{
			return 0;
		}

		public double GetSurfaceArea(double tolerance)
		{
			return 0;
		}

		public double GetSurfaceArea(double tolerance, out double tolAchieved)
		{
			tolAchieved = 0;
			return 0;
		}

		public double GetVolume()
		{
			return 0;
		}

		public MassProperties GetMassProperties()
		{
			return new MassProperties();
		}

		public MassProperties GetMassProperties(double density)
		{
			return new MassProperties();
		}

		public MassProperties GetMassProperties(double density, double tolerance)
		{
			return new MassProperties();
		}

		public MassProperties GetMassProperties(double density, double tolerance, out double tolAchieved)
		{
			tolAchieved = 0;
			return new MassProperties();
		}

		public BrepEntity GetPointContainment(Point3d point, out PointContainment containment)
		{
			containment = PointContainment.Outside;
			return null;
		}

		public Hit[] GetLineContainment(LinearEntity3d line, int numHitsWanted)
		{
			return new Hit[0];
		}
	}
}
