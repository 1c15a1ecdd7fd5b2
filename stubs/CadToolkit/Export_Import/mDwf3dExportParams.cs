// Stands in for the members of the toolkit's 3D DWF export parameters (Teigha.Export_Import.mDwf3dExportParams) that 015's copy lacks and its callers use.
using Teigha.Runtime;

namespace Teigha.Export_Import
{
	public sealed partial class mDwf3dExportParams
	{
		readonly System.IntPtr thumbnail = NativeBlock.Allocate(16);

		/// <summary>A zeroed native block for the parameters (database at 0 to palette at 20).</summary>
		public mDwf3dExportParams() : base(NativeBlock.Allocate(24), true)
		{
		}

		public string FileName { get; set; }

		public string Title { get; set; }

		/// <summary>A view of the parameters' thumbnail record, as DWFPageData's: it owns nothing.</summary>
		public DWFImageResource Thumbnail => new DWFImageResource(thumbnail, false);
	}
}
