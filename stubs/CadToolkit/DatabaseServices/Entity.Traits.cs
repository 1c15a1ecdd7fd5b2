// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the members its callers use beside Entities.cs.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>The colour's index: 0 is by block, 256 by layer; setting the index it already has keeps the colour.</summary>
		public int ColorIndex
		{
			get => Color.ColorIndex;
			set
			{
				if (value != Color.ColorIndex)
					Color = Color.FromColorIndex(value == 256 ? ColorMethod.ByLayer : value == 0 ? ColorMethod.ByBlock : ColorMethod.ByAci, (short)value);
			}
		}
		public Transparency Transparency { get; set; }
	}
}
