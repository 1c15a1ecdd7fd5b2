// Stands in for the toolkit's plot settings validator (Teigha.DatabaseServices.PlotSettingsValidator): the plot devices, sheets and style sheets, and the settings that depend on them.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// No plotter is configured here: the only device is "None", which offers the ISO A sheets
	/// (named as "ISO_A4_(210.00_x_297.00_MM)", width by height), and no plot style sheets are
	/// installed. A device, sheet or style sheet that is not offered is refused.
	/// </summary>
	public class PlotSettingsValidator
	{
		static readonly (string Name, double Width, double Height)[] sheets =
		{
			("ISO_A4_(210.00_x_297.00_MM)", 210, 297),
			("ISO_A3_(297.00_x_420.00_MM)", 297, 420),
			("ISO_A2_(420.00_x_594.00_MM)", 420, 594),
			("ISO_A1_(594.00_x_841.00_MM)", 594, 841),
			("ISO_A0_(841.00_x_1189.00_MM)", 841, 1189)
		};

		PlotSettingsValidator()
		{
		}

		public static PlotSettingsValidator Current { get; } = new PlotSettingsValidator();

		/// <summary>The lists are fixed here, so there is nothing to read again.</summary>
		public void RefreshLists(PlotSettings plotSettings)
		{
		}

		public StringCollection GetPlotDeviceList()
		{
			return new StringCollection { "None" };
		}

		public StringCollection GetCanonicalMediaNameList(PlotSettings plotSettings)
		{
			var names = new StringCollection();
			names.AddRange(sheets.Select(s => s.Name).ToArray());
			return names;
		}

		/// <summary>The sheet's name as shown: spaces for the underscores.</summary>
		public string GetLocaleMediaName(PlotSettings plotSettings, int index)
		{
			return GetCanonicalMediaNameList(plotSettings)[index].Replace('_', ' ');
		}

		public StringCollection GetPlotStyleSheetList()
		{
			return new StringCollection();
		}

		/// <summary>The device "None" and its first sheet.</summary>
		public void SetDefaultPlotConfig(PlotSettings plotSettings)
		{
			SetPlotConfigurationName(plotSettings, "None", sheets[0].Name);
		}

		/// <summary>Takes the device, and the sheet when one is named (else it keeps its own when the device offers it, or the first).</summary>
		public void SetPlotConfigurationName(PlotSettings plotSettings, string plotDeviceName, string mediaName)
		{
			if (!GetPlotDeviceList().Contains(plotDeviceName))
				throw new Runtime.Exception("eInvalidInput: no plot device " + plotDeviceName + ".");
			plotSettings.PlotConfigurationName = plotDeviceName;
			string media = mediaName ?? plotSettings.CanonicalMediaName;
			SetCanonicalMediaName(plotSettings, GetCanonicalMediaNameList(plotSettings).Contains(media) ? media : sheets[0].Name);
		}

		public void SetCanonicalMediaName(PlotSettings plotSettings, string mediaName)
		{
			int index = Array.FindIndex(sheets, s => s.Name == mediaName);
			if (index < 0)
				throw new Runtime.Exception("eInvalidInput: the device has no sheet " + mediaName + ".");
			plotSettings.CanonicalMediaName = mediaName;
			plotSettings.PlotPaperSize = new Point2d(sheets[index].Width, sheets[index].Height);
		}

		public void SetCurrentStyleSheet(PlotSettings plotSettings, string styleSheetName)
		{
			if (!GetPlotStyleSheetList().Contains(styleSheetName))
				throw new Runtime.Exception("eInvalidInput: no plot style sheet " + styleSheetName + ".");
			plotSettings.CurrentStyleSheet = styleSheetName;
		}

		public void SetPlotWindowArea(PlotSettings plotSettings, Extents2d window)
		{
			plotSettings.PlotWindowArea = window;
		}

		public void SetStdScale(PlotSettings plotSettings, double scale)
		{
			plotSettings.StdScale = scale;
		}

		/// <summary>Takes a standard scale: its ratio of paper to drawing units (a/b inch to the 12 inches of a foot, or a : b), used as the scale.</summary>
		public void SetStdScaleType(PlotSettings plotSettings, StdScaleType scaleType)
		{
			plotSettings.StdScaleType = scaleType;
			Match ratio = Regex.Match(scaleType.ToString(), @"^StdScale(\d+)To(\d+)(Inch|Ft)?$");
			if (ratio.Success)
				plotSettings.StdScale = double.Parse(ratio.Groups[1].Value) / double.Parse(ratio.Groups[2].Value) / (ratio.Groups[3].Value == "Inch" ? 12 : 1);
			plotSettings.UseStandardScale = true;
		}

		public void SetUseStandardScale(PlotSettings plotSettings, bool useStandard)
		{
			plotSettings.UseStandardScale = useStandard;
		}

		public void SetZoomToPaperOnUpdate(PlotSettings plotSettings, bool zoom)
		{
			plotSettings.ZoomToPaperOnUpdate = zoom;
		}

		public void SetPlotCentered(PlotSettings plotSettings, bool isCentered)
		{
			plotSettings.PlotCentered = isCentered;
		}

		public void SetPlotPaperUnits(PlotSettings plotSettings, PlotPaperUnit units)
		{
			plotSettings.PlotPaperUnits = units;
		}
	}
}
