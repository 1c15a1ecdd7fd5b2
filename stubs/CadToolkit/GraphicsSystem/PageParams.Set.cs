// Stands in for the drawing toolkit's page parameters (Teigha.GraphicsSystem.PageParams): the paper's size and margins, six numbers in the native page record.
using System.Runtime.InteropServices;

namespace Teigha.GraphicsSystem
{
	public partial class PageParams
	{
		public void setParams(double paperWidth, double paperHeight, double leftMargin, double rightMargin, double topMargin, double bottomMargin)
		{
			Marshal.Copy(new[] { paperWidth, paperHeight, leftMargin, rightMargin, topMargin, bottomMargin }, 0, UnmanagedObject, 6);
		}
	}
}
