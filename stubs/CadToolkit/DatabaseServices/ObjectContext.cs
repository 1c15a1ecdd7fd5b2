// Stands in for the toolkit's object context (Teigha.DatabaseServices.ObjectContext): an annotation scale, by name.
namespace Teigha.DatabaseServices
{
	public class ObjectContext
	{
		internal ObjectContext(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
