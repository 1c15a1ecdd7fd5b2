// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the members its callers use beside Entities.cs.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>The colour's index: 0 is by block, 256 by layer, else the index itself.</summary>
		public int ColorIndex
		{
			get => Color.ColorIndex;
			set => Color = Color.FromColorIndex(value == 0 ? ColorMethod.ByBlock : value == 256 ? ColorMethod.ByLayer : ColorMethod.ByAci, (short)value);
		}

		public Transparency Transparency { get; set; }
	}
}
