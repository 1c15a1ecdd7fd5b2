// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): joining a drawing.
namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>The drawing whose defaults an object not yet in one took.</summary>
		internal Database DefaultsDatabase { get; set; }

		/// <summary>Called once the object is in a drawing: it brings in the objects it made before it was (a polyline's vertices).</summary>
		internal virtual void Joined()
		{
		}
	}
}
