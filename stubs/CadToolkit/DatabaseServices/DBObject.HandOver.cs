// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its annotative state, and handing its place to another object.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		public virtual AnnotativeStates Annotative { get; set; } = AnnotativeStates.NotApplicable;

		/// <summary>The new object takes this one's place in the drawing: its id, handle and owner; this one leaves the drawing.</summary>
		public void HandOverTo(DBObject newObject, bool keepXData, bool keepExtensionDictionary)
		{
			Database.HandOver(this, newObject);
		}
	}
}
