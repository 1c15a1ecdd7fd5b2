// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): the members its callers use beside Entities.cs.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>The colour as an index: 256 is ByLayer, 0 ByBlock.</summary>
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
