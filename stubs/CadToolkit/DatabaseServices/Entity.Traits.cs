// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the members its callers use beside Entities.cs.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		public int ColorIndex
		{
			get => Color.ColorIndex;
			set => Color = Color.FromColorIndex(value == 0 ? ColorMethod.ByBlock : value == 256 ? ColorMethod.ByLayer : ColorMethod.ByAci, (short)value);
		}
		public Transparency Transparency { get; set; }
	}
}
