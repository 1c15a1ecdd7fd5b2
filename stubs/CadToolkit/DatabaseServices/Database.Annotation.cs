// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its annotation scales.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		ObjectContextManager contextManager;
		AnnotationScale cannoscale;

		public ObjectContextManager ObjectContextManager => contextManager ?? (contextManager = new ObjectContextManager());

		/// <summary>The current annotation scale; at first the collection's first, 1:1.</summary>
		public AnnotationScale Cannoscale
		{
			get => cannoscale ?? (AnnotationScale)ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES").GetContext("1:1");
			set => cannoscale = value;
		}
	}
}
