// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): the parts an object brings with it into a database.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>Called once the object is in a database, under its owner: it takes in the parts it was made with (a polyline's vertices).</summary>
		internal virtual void Appended()
		{
		}
	}
}
