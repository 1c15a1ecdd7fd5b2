// Stands in for the toolkit's object id (Teigha.DatabaseServices.ObjectId): whether it names an object of its drawing.
namespace Teigha.DatabaseServices
{
	public partial struct ObjectId
	{
		/// <summary>Whether its drawing holds (or held, before erasing) an object under its handle.</summary>
		public bool IsValid => !IsNull && !Database.GetObjectId(false, Handle, 0).IsNull;
	}
}
