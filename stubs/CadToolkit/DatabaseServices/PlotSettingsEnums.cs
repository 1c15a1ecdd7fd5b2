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

	/// <summary>The standard scales, in order: a To b Inch is a/b inch to the foot, a To b is a : b.</summary>
	public enum StdScaleType
	{
		ScaleToFit,
		StdScale1To128Inch,
		StdScale1To64Inch,
		StdScale1To32Inch,
		StdScale1To16Inch,
		StdScale3To32Inch,
		StdScale1To8Inch,
		StdScale3To16Inch,
		StdScale1To4Inch,
		StdScale3To8Inch,
		StdScale1To2Inch,
		StdScale3To4Inch,
		StdScale1To1Inch,
		StdScale3To1Inch,
		StdScale6To1Inch,
		StdScale1To1Ft,
		StdScale1To1 = 16,
		StdScale1To2,
		StdScale1To4,
		StdScale1To8,
		StdScale1To10,
		StdScale1To16,
		StdScale1To20,
		StdScale1To30,
		StdScale1To40,
		StdScale1To50,
		StdScale1To100,
		StdScale2To1,
		StdScale4To1,
		StdScale8To1,
		StdScale10To1,
		StdScale100To1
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
