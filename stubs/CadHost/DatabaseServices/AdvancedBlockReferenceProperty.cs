// Stands in for the CAD application's advanced block parameter (IntelliCAD.DatabaseServices.AdvancedBlockReferenceProperty).
namespace IntelliCAD.DatabaseServices
{
	public class AdvancedBlockReferenceProperty
	{
		public object Value { get; }
	}
}
