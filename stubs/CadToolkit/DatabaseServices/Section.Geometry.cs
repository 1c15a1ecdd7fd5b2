// Stands in for the toolkit's section plane (Teigha.DatabaseServices.Section): the geometry it cuts from an entity.
using System;

namespace Teigha.DatabaseServices
{
	public partial class Section
	{
		/// <summary>What the section cuts from the entity; the stand-in's solids and surfaces have no body, so there is none of any kind.</summary>
		public void GenerateSectionGeometry(Entity entity, out Array intersectionBoundaryEntities, out Array intersectionFillEntities, out Array backgroundEntities, out Array foregroundEntities, out Array curveTangencyEntities)
		{
			intersectionBoundaryEntities = new Entity[0];
			intersectionFillEntities = new Entity[0];
			backgroundEntities = new Entity[0];
			foregroundEntities = new Entity[0];
			curveTangencyEntities = new Entity[0];
		}
	}
}
