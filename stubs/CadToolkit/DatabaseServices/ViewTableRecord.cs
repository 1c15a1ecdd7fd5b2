// Stands in for the toolkit's named view (Teigha.DatabaseServices.ViewTableRecord).
using System.Drawing;

namespace Teigha.DatabaseServices
{
	/// <summary>A named view. The stand-in renders nothing, so a view has no preview image unless one is set.</summary>
	public class ViewTableRecord : AbstractViewTableRecord
	{
		public Bitmap Thumbnail { get; set; }
	}
}
