// Stands in for the toolkit's object contexts on objects (Teigha.DatabaseServices): the annotation scales an object carries.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		List<ObjectContext> contexts = new List<ObjectContext>();

		public bool HasContext(ObjectContext context)
		{
			return context != null && contexts.Contains(context);
		}

		public void AddContext(ObjectContext context)
		{
			if (!HasContext(context))
				contexts.Add(context);
		}

		public void RemoveContext(ObjectContext context)
		{
			contexts.Remove(context);
		}
	}

	public abstract partial class Entity
	{
		AnnotativeStates annotative = AnnotativeStates.False;

		/// <summary>Making an entity in a drawing annotative gives it the drawing's current annotation scale.</summary>
		public override AnnotativeStates Annotative
		{
			get => annotative;
			set
			{
				annotative = value;
				if (value == AnnotativeStates.True && Database != null)
					AddContext(Database.Cannoscale);
			}
		}
	}
}
