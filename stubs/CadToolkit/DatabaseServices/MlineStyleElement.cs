// Stands in for the toolkit's multiline style element (Teigha.DatabaseServices.MlineStyleElement): one line of a multiline.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	/// <summary>A line at an offset from a multiline's vertices, in a colour and linetype.</summary>
	public class MlineStyleElement
	{
		public MlineStyleElement(double offset, Color color, ObjectId linetype)
		{
			Offset = offset;
			Color = color;
			LinetypeId = linetype;
		}

		public double Offset { get; set; }
		public Color Color { get; set; }
		public ObjectId LinetypeId { get; set; }

		public override string ToString()
		{
			return "(" + Offset + "," + Color + "," + LinetypeId.Handle + ")";
		}
	}
}
