// Stands in for the toolkit's region (Teigha.DatabaseServices.Region): booleans, which are not rebuilt.
namespace Teigha.DatabaseServices
{
	public partial class Region
	{
		/// <summary>Region booleans are not rebuilt: the region stays as it is.</summary>
		public void BooleanOperation(BooleanOperationType operation, Region otherRegion)
		{
		}
	}
}
