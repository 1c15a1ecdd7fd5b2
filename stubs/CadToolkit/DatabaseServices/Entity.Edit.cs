// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): database defaults, transforms, extents and subentities.
using System;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>Takes the working database's current layer, with colour by layer.</summary>
		public void SetDatabaseDefaults()
		{
			SetDatabaseDefaults(HostApplicationServices.WorkingDatabase);
		}

		public void SetDatabaseDefaults(Database database)
		{
			if (database != null && !database.Clayer.IsNull)
				Layer = ((SymbolTableRecord)database.Find(database.Clayer)).Name;
			Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
		}

		/// <summary>Moves, turns or scales the entity. An entity with no geometry of its own in the stand-in (a solid, surface or region has no body) stays as it is.</summary>
		public virtual void TransformBy(Matrix3d transform)
		{
		}

		/// <summary>The box around the entity; one with no geometry in the stand-in has none.</summary>
		public virtual Extents3d GeometricExtents => throw new Runtime.Exception(Runtime.ErrorStatus.InvalidExtents);

		/// <summary>Highlighting is shown on screen; the stand-in shows no drawing.</summary>
		public void Highlight(FullSubentityPath subId, bool highlightAll)
		{
		}

		/// <summary>The entity of a face, edge or vertex; the stand-in's bodies have none.</summary>
		public Entity GetSubentity(FullSubentityPath id)
		{
			return null;
		}
	}
}
