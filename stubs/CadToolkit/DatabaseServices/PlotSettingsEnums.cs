// Stands in for the toolkit's plot setting choices (Teigha.DatabaseServices).
namespace Teigha.DatabaseServices
{
	public enum PlotPaperUnit
	{
		Inches,
		Millimeters,
		Pixels
	}

	public enum PlotRotation
	{
		Degrees000,
		Degrees090,
		Degrees180,
		Degrees270
	}

	public enum PlotType
	{
		Display,
		Extents,
		Limits,
		View,
		Window,
		Layout
	}

	public enum StdScaleType
	{
		ScaleToFit,
		StdScale1To1 = 16
	}

	public enum ShadePlotResLevel
	{
		Draft,
		Preview,
		Normal,
		Presentation,
		Maximum,
		Custom
	}

	public enum PlotSettingsShadePlotType
	{
		AsDisplayed,
		Wireframe,
		Hidden,
		Rendered,
		VisualStyle,
		RenderPreset
	}
}
