// Stands in for the toolkit's visual style (Teigha.DatabaseServices.DBVisualStyle).
using System;
using Teigha.GraphicsInterface;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>A named visual style; the stand-in sets none of its traits, so each reads 0.</summary>
	public class DBVisualStyle : DBObject
	{
		public DBVisualStyle() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; } = "";

		public RxVariant GetTrait(VisualStyleProperty property)
		{
			return new RxVariant(0.0);
		}
	}
}
