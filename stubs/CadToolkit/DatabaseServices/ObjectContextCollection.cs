// Stands in for the toolkit's object context collection (Teigha.DatabaseServices.ObjectContextCollection).
namespace Teigha.DatabaseServices
{
	/// <summary>A drawing's annotation scales; the stand-in's drawings have the one scale 1:1, which is current.</summary>
	public class ObjectContextCollection
	{
		internal ObjectContextCollection()
		{
		}

		public ObjectContext CurrentContext { get; set; } = new ObjectContext("1:1");
	}
}
