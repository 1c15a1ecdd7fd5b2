// Stands in for the members of the toolkit's DWF page data (Teigha.Export_Import.DWFPageData) that 015's copy lacks and its callers use.
using Teigha.Runtime;

namespace Teigha.Export_Import
{
	public sealed partial class DWFPageData
	{
		/// <summary>A zeroed native page record, 76 bytes as Module1 steps them.</summary>
		public DWFPageData() : base(NativeBlock.Allocate(76), true)
		{
		}

		public string Layout { get; set; }
		public string PageAuthor { get; set; }
		public string PageTitle { get; set; }
		public string PageCompany { get; set; }
		public string PageComments { get; set; }
		public string PageReviewers { get; set; }
		public string PageKeywords { get; set; }
		public string PageDescription { get; set; }
		public string PageCopyright { get; set; }
	}
}
