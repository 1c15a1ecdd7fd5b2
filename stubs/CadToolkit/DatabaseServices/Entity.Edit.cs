// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the working database's defaults, extents and subentities.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>Takes the working database's defaults.</summary>
		public void SetDatabaseDefaults()
		{
			SetDatabaseDefaults(HostApplicationServices.WorkingDatabase);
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
