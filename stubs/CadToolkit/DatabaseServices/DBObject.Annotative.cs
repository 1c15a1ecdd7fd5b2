// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): annotative objects and their scales.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		readonly List<ObjectContext> contexts = new List<ObjectContext>();
		AnnotativeStates annotative = AnnotativeStates.NotApplicable;

		/// <summary>Making an object in a drawing annotative gives it the drawing's current annotation scale.</summary>
		public AnnotativeStates Annotative
		{
			get => annotative;
			set
			{
				annotative = value;
				if (value == AnnotativeStates.True && Database != null && !contexts.Contains(Database.Cannoscale))
					contexts.Add(Database.Cannoscale);
			}
		}

		public bool HasContext(ObjectContext context)
		{
			return contexts.Contains(context);
		}

		public void AddContext(ObjectContext context)
		{
			if (!contexts.Contains(context))
				contexts.Add(context);
		}
	}
}
