// Stands in for the toolkit's object context manager (Teigha.DatabaseServices.ObjectContextManager): a drawing's context collections by name.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>A drawing has the collection of annotation scales, ACDB_ANNOTATIONSCALES, which starts with the scale 1:1.</summary>
	public class ObjectContextManager
	{
		readonly Dictionary<string, ObjectContextCollection> collections = new Dictionary<string, ObjectContextCollection>();

		internal ObjectContextManager()
		{
			var scales = new ObjectContextCollection("ACDB_ANNOTATIONSCALES");
			scales.AddContext(new AnnotationScale { Name = "1:1" });
			collections[scales.Name] = scales;
		}

		/// <summary>The collection of the name; null when the drawing has none.</summary>
		public ObjectContextCollection GetContextCollection(string collectionName)
		{
			return collections.TryGetValue(collectionName, out ObjectContextCollection collection) ? collection : null;
		}
	}
}
