// Stands in for the toolkit's context manager (Teigha.DatabaseServices.ObjectContextManager): a drawing's context collections by name.
using System;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>A drawing starts with its annotation scales (ACDB_ANNOTATIONSCALES), which hold 1:1.</summary>
	public class ObjectContextManager
	{
		readonly Dictionary<string, ObjectContextCollection> collections = new Dictionary<string, ObjectContextCollection>(StringComparer.OrdinalIgnoreCase)
		{
			{ "ACDB_ANNOTATIONSCALES", new ObjectContextCollection("ACDB_ANNOTATIONSCALES", new AnnotationScale { Name = "1:1", PaperUnits = 1, DrawingUnits = 1 }) }
		};

		internal ObjectContextManager()
		{
		}

		/// <summary>The collection of that name, or null.</summary>
		public ObjectContextCollection GetContextCollection(string collectionName)
		{
			return collections.TryGetValue(collectionName, out ObjectContextCollection collection) ? collection : null;
		}
	}
}
