// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the working database's defaults and subentities.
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
