// Stands in for the toolkit's protocol of an entity's lasting subentity ids (Teigha.DatabaseServices.AssocPersSubentityIdPE).
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>An entity hands it out through QueryX; the stand-in's entities have no such protocol, so none is handed out.</summary>
	public class AssocPersSubentityIdPE : RXObject
	{
		protected AssocPersSubentityIdPE() : base(IntPtr.Zero, true)
		{
		}

		public virtual SubentityId[] GetAllSubentities(Entity entity, SubentityType type)
		{
			return new SubentityId[0];
		}
	}
}
