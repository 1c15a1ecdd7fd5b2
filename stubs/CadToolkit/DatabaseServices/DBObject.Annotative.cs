// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): whether it is annotative, and its annotation scales.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		readonly List<ObjectContext> contexts = new List<ObjectContext>();

		public AnnotativeStates Annotative { get; set; }

		public void AddContext(ObjectContext context)
		{
			contexts.Add(context);
		}
	}
}
