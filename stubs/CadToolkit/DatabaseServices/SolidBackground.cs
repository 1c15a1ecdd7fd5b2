// Stands in for the toolkit's solid background (Teigha.DatabaseServices.SolidBackground): one colour behind a view.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public class SolidBackground : Background
	{
		public EntityColor Color { get; set; }
	}
}
