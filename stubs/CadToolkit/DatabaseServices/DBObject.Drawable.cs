// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject) as a drawable: whether it is in a drawing.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		public override bool IsPersistent => !ObjectId.IsNull;
	}
}
