// Stands in for the toolkit's description of a dynamic block parameter's property (Teigha.Internal.DatabaseServices.BlockParameterPropertyDescriptor).
using Teigha.DatabaseServices;

namespace Teigha.Internal.DatabaseServices
{
	public class BlockParameterPropertyDescriptor
	{
		public string PropertyName { get; } = "";
		public string ConnectionName { get; } = "";
		public string PropertyDescription { get; } = "";
		public DxfCode PropertyType { get; }
		public DynamicBlockReferencePropertyUnitsType UnitsType { get; }
		public bool Visible { get; }
		public bool ReadOnly { get; }
		public bool HasValueSet => ValueSetValues.Length > 0;
		public object[] ValueSetValues { get; } = new object[0];
	}
}
