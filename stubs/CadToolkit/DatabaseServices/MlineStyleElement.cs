// Stands in for the toolkit's element of a multiline style (Teigha.DatabaseServices.MlineStyleElement): one line of a multiline.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public class MlineStyleElement
	{
		public Color Color { get; set; }
		public double Offset { get; set; }
		public ObjectId LinetypeId { get; set; }
	}
}
