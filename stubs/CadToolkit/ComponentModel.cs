// Stands in for the drawing toolkit's type descriptions (Teigha.ComponentModel).
namespace Teigha.ComponentModel
{
	/// <summary>Describes T by plain reflection.</summary>
	public class TypeDescriptionProvider<T> : System.ComponentModel.TypeDescriptionProvider
	{
		public TypeDescriptionProvider() : base(System.ComponentModel.TypeDescriptor.GetProvider(typeof(object)))
		{
		}
	}
}
