// Stands in for the toolkit's collection of object contexts (Teigha.DatabaseServices.ObjectContextCollection).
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

		internal ObjectContextCollection(string name)
		{
			Name = name;
		}

		public string Name { get; }

		/// <summary>Adds the context, giving it this collection's name and the next number.</summary>
		public void AddContext(ObjectContext context)
		{
			context.CollectionName = Name;
			context.UniqueIdentifier = nextIdentifier++;
			contexts.Add(context);
		}

		/// <summary>The context of the name; null when there is none.</summary>
		public ObjectContext GetContext(string name)
		{
			return contexts.FirstOrDefault(c => String.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public bool HasContext(string name)
		{
			return GetContext(name) != null;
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
