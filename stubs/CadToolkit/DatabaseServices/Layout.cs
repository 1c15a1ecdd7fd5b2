// Stands in for the toolkit's layout (Teigha.DatabaseServices.Layout): a named sheet and the block of its space.
namespace Teigha.DatabaseServices
{
	/// <summary>Layouts live in the named objects dictionary under ACAD_LAYOUT, by name.</summary>
	public partial class Layout : PlotSettings
	{
		public Layout() : base(false)
		{
		}

		public string LayoutName { get; set; } = "";
		public int TabOrder { get; set; }

		[Saved]
		public ObjectId BlockTableRecordId { get; internal set; }
	}
}
