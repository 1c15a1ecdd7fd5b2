// Stands in for the toolkit's field (Teigha.DatabaseServices.Field): the fields in it, and working out its value.
namespace Teigha.DatabaseServices
{
	public partial class Field
	{
		/// <summary>The fields nested in this one's code; the stand-in keeps none.</summary>
		public Field[] GetChildren()
		{
			return new Field[0];
		}

		/// <summary>Works out the field's value; field expressions are not rebuilt, so it keeps the value it has.</summary>
		public void Evaluate()
		{
		}
	}
}
