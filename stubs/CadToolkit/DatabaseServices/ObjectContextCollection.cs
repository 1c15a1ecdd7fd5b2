// Stands in for the toolkit's context collection (Teigha.DatabaseServices.ObjectContextCollection): a drawing's contexts of one kind, by name (any case).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public class ObjectContextCollection : IEnumerable<ObjectContext>
	{
		readonly List<ObjectContext> contexts = new List<ObjectContext>();
		long nextIdentifier = 1;

		internal ObjectContextCollection(string name, params ObjectContext[] contexts)
		{
			Name = name;
			foreach (ObjectContext context in contexts)
				AddContext(context);
		}

		public string Name { get; }

		/// <summary>The current context: the first, as the drawing's current annotation scale is until another is set.</summary>
		public ObjectContext CurrentContext => contexts.FirstOrDefault();

		/// <summary>The context of that name, or null.</summary>
		public ObjectContext GetContext(string name)
		{
			return contexts.FirstOrDefault(context => String.Equals(context.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public bool HasContext(string name)
		{
			return GetContext(name) != null;
		}

		public void AddContext(ObjectContext context)
		{
			if (HasContext(context.Name))
				throw new Runtime.Exception("eDuplicateKey: " + context.Name);
			context.CollectionName = Name;
			context.UniqueIdentifier = nextIdentifier++;
			contexts.Add(context);
		}

		public void RemoveContext(string name)
		{
			contexts.Remove(GetContext(name));
		}

		public IEnumerator<ObjectContext> GetEnumerator()
		{
			return contexts.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
