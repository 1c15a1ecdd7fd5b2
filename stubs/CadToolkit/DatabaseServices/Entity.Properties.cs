// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the display and geometry properties that every entity has.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Entities lie in world coordinates (their coordinate system is the identity). Their extents are
	/// the box of their defining points, which each entity type names; a type whose geometry the
	/// stand-in does not model (hatch loops, bodies, text glyphs) has none, and its extents are an empty box.
	/// </summary>
	public abstract partial class Entity
	{
		public bool CastShadows { get; set; }
		public bool ReceiveShadows { get; set; }
		public bool Visible { get; set; } = true;
		public string Linetype { get; set; } = "ByLayer";
		public double LinetypeScale { get; set; } = 1;
		public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;
		public string Material { get; set; } = "ByLayer";
		public string PlotStyleName { get; set; } = "ByLayer";
		public ObjectId EdgeStyleId { get; set; }
		public ObjectId FaceStyleId { get; set; }
		public ObjectId VisualStyleId { get; set; }

		public virtual bool CloneMeForDragging => true;
		public virtual CollisionType CollisionType => CollisionType.Solid;
		public Matrix3d Ecs => Matrix3d.Identity;

		/// <summary>Whether a field was set on it (see DBObject.Fields.cs).</summary>
		public bool HasFields => !GetField().IsNull;

		public Extents3d GeometricExtents => DefiningPoints.Any() ? Extents3d.Of(DefiningPoints) : new Extents3d();

		/// <summary>Whether the defining points lie in one plane.</summary>
		public bool IsPlanar
		{
			get
			{
				Point3d[] points = DefiningPoints.ToArray();
				if (points.Length < 4)
					return true;
				double size = Extents3d.Of(points).MinPoint.DistanceTo(Extents3d.Of(points).MaxPoint);
				Vector3d normal = new Vector3d(0, 0, 0);
				for (int i = 1; i < points.Length && normal.Length <= 1e-9 * size * size; i++)
					for (int j = i + 1; j < points.Length && normal.Length <= 1e-9 * size * size; j++)
						normal = (points[i] - points[0]).CrossProduct(points[j] - points[0]);
				return normal.Length <= 1e-9 * size * size || points.All(p => Math.Abs((p - points[0]).DotProduct(normal.GetNormal())) <= 1e-9 * size);
			}
		}

		/// <summary>The points that fix where the entity lies.</summary>
		internal virtual IEnumerable<Point3d> DefiningPoints => Enumerable.Empty<Point3d>();
	}
}
