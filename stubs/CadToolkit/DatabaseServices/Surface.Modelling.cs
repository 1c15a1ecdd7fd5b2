// Stands in for the toolkit's surface entity (Teigha.DatabaseServices.Surface): making, cutting, joining
// and projecting surfaces, which need their bodies and are not rebuilt (see Surface.cs).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Surface
	{
		/// <summary>No surface is made from an entity, since the stand-in builds no bodies.</summary>
		public static Surface CreateFrom(Entity fromEntity)
		{
			return null;
		}

		/// <summary>The offset of a surface with no body: a surface with no body.</summary>
		public static Entity CreateOffsetSurface(Entity inputSurface, double offsetDistance)
		{
			return new Surface();
		}

		/// <summary>The offset surface, added to the block that holds the input surface.</summary>
		public static ObjectId CreateOffsetSurface(Entity inputSurface, double offsetDistance, bool associativeEnabled)
		{
			var block = (BlockTableRecord)inputSurface.OwnerId.GetObject(OpenMode.ForWrite);
			return block.AppendEntity((Entity)CreateOffsetSurface(inputSurface, offsetDistance));
		}

		/// <summary>A surface with no body has nothing to trim.</summary>
		public static void TrimSurface(ObjectId blankSurfaceId, ObjectIdCollection toolIds, ObjectIdCollection toolCurveIds, Vector3dCollection projVectors, Point3d pickPoint, Vector3d viewVector, bool autoExtend, bool assocEnabled)
		{
		}

		/// <summary>A surface with no body has no edges to extend.</summary>
		public void ExtendEdges(FullSubentityPath[] edges, double extendDistance, EdgeExtensionType extensionType, bool associative)
		{
		}

		public double GetArea()
		{
			return 0;
		}

		/// <summary>Both sides of the cut of a surface with no body are surfaces with no body.</summary>
		public SurfaceSliceResults SliceByPlane(Plane slicePlane)
		{
			return new SurfaceSliceResults(new Surface(), new Surface());
		}

		public SurfaceSliceResults SliceBySurface(Surface slicingSurface)
		{
			return new SurfaceSliceResults(new Surface(), new Surface());
		}

		/// <summary>Nothing is left of a surface with no body.</summary>
		public Surface BooleanSubtract(Surface surface)
		{
			return null;
		}

		public Surface BooleanSubtract(Solid3d solid)
		{
			return null;
		}

		public Entity[] BooleanIntersect(Entity entity)
		{
			return new Entity[0];
		}

		public DBObjectCollection ProjectOnToSurface(Entity entity, Vector3d projectionDirection)
		{
			return new DBObjectCollection();
		}

		public Entity[] CreateSectionObjects(Plane sectionPlane)
		{
			return new Entity[0];
		}

		public Entity[] ConvertToRegion()
		{
			return new Entity[0];
		}

		public NurbSurface[] ConvertToNurbSurface()
		{
			return new NurbSurface[0];
		}
	}
}
