// Stands in for the toolkit's dynamic block parameter (Teigha.DatabaseServices.IParameter): what a block properties table's column sets.
namespace Teigha.DatabaseServices
{
	public interface IParameter
	{
		string Name { get; }
		ResultBuffer Value { get; }
		bool Angular { get; }
		DxfCode DataType { get; }
		DBObject ParameterObject { get; }
		string Description { get; }
		string Expression { get; }
		bool ReadOnly { get; }
	}
}
