// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the members its callers use beside Entities.cs.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		public int ColorIndex => Color.ColorIndex;
		public Transparency Transparency { get; set; }
	}
}
