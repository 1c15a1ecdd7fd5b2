// Stands in for the toolkit's object id (Teigha.DatabaseServices.ObjectId): whether its object is erased, beside Database.cs.
namespace Teigha.DatabaseServices
{
	public partial struct ObjectId
	{
		/// <summary>An erased object leaves the stand-in's database.</summary>
		public bool IsErased => !Database.TryGetObjectId(Handle, out _);
	}
}
