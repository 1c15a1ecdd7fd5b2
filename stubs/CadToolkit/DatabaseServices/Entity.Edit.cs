// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the working database's defaults and subentities.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>Takes the defaults of the entity's drawing, else of the working database; with neither, it keeps its own values.</summary>
		public void SetDatabaseDefaults()
		{
			Database database = Database ?? HostApplicationServices.WorkingDatabase;
			if (database != null)
				SetDatabaseDefaults(database);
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
