// Stands in for the toolkit's multiline style (Teigha.DatabaseServices.MlineStyle).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>A named multiline style and its elements (the lines of a multiline).</summary>
	public class MlineStyle : DBObject
	{
		public MlineStyle() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; } = "";
		public MlineStyleElementCollection Elements { get; } = new MlineStyleElementCollection();
	}
}
