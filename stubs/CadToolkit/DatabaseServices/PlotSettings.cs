// Stands in for the toolkit's plot settings (Teigha.DatabaseServices.PlotSettings): how a layout or page setup plots, kept as set.
using System;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>A named page setup lives in the named objects dictionary under ACAD_PLOTSETTINGS; a layout is one too. PlotSettingsValidator sets the values that depend on the plot device.</summary>
	public class PlotSettings : DBObject
	{
		public PlotSettings(bool modelType) : base(IntPtr.Zero, true)
		{
			ModelType = modelType;
		}

		public string PlotSettingsName { get; set; } = "";
		public bool ModelType { get; set; }
		public string PlotConfigurationName { get; internal set; } = "None";
		public string CanonicalMediaName { get; internal set; } = "";
		public string CurrentStyleSheet { get; internal set; } = "";
		public string PlotViewName { get; set; } = "";
		public CustomScale CustomPrintScale { get; internal set; } = new CustomScale(1, 1);
		public PlotRotation PlotRotation { get; internal set; }
		public PlotPaperUnit PlotPaperUnits { get; internal set; } = PlotPaperUnit.Millimeters;
		public double StdScale { get; internal set; } = 1;
		public StdScaleType StdScaleType { get; internal set; } = StdScaleType.ScaleToFit;
		public bool UseStandardScale { get; internal set; }
		public bool PlotCentered { get; internal set; }
		public Point2d PlotOrigin { get; internal set; }
		public Point2d PlotPaperSize { get; internal set; }
		public Extents2d PlotWindowArea { get; internal set; }
		public Extents2d PlotPaperMargins { get; internal set; }
		public PlotType PlotType { get; internal set; } = PlotType.Display;
		public ShadePlotResLevel ShadePlotResLevel { get; set; } = ShadePlotResLevel.Normal;
		public PlotSettingsShadePlotType ShadePlot { get; set; }
		public ObjectId ShadePlotId { get; set; }
		public short ShadePlotCustomDpi { get; set; } = 300;
		public bool PlotAsRaster { get; set; }
		public bool PlotWireframe { get; set; }
		public bool DrawViewportsFirst { get; set; }
		public bool PlotHidden { get; set; }
		public bool PlotPlotStyles { get; set; } = true;
		public bool PlotViewportBorders { get; set; }
		public bool PrintLineweights { get; set; } = true;
		public bool ScaleLineweights { get; set; }
		public bool ShowPlotStyles { get; set; }
		public bool PlotTransparency { get; set; }
		internal bool ZoomToPaperOnUpdate { get; set; }

		/// <summary>Puts these settings in the drawing's page setups under their name.</summary>
		public void AddToPlotSettingsDictionary(Database towhichDb)
		{
			var named = (DBDictionary)towhichDb.Find(towhichDb.NamedObjectsDictionaryId);
			ObjectId dictionaryId = named.Contains("ACAD_PLOTSETTINGS") ? named.GetAt("ACAD_PLOTSETTINGS") : named.SetAt("ACAD_PLOTSETTINGS", new DBDictionary());
			((DBDictionary)towhichDb.Find(dictionaryId)).SetAt(PlotSettingsName, this);
		}

		public void SetShadePlot(PlotSettingsShadePlotType type, ObjectId shadePlotId)
		{
			ShadePlot = type;
			ShadePlotId = shadePlotId;
		}

		/// <summary>Takes the other settings' values (those its drawing file keeps, and the device's).</summary>
		public override void CopyFrom(RXObject other)
		{
			var settings = (PlotSettings)other;
			base.CopyFrom(settings);
			PlotConfigurationName = settings.PlotConfigurationName;
			CanonicalMediaName = settings.CanonicalMediaName;
			CurrentStyleSheet = settings.CurrentStyleSheet;
			CustomPrintScale = settings.CustomPrintScale;
			PlotRotation = settings.PlotRotation;
			PlotPaperUnits = settings.PlotPaperUnits;
			StdScale = settings.StdScale;
			StdScaleType = settings.StdScaleType;
			UseStandardScale = settings.UseStandardScale;
			PlotCentered = settings.PlotCentered;
			PlotOrigin = settings.PlotOrigin;
			PlotPaperSize = settings.PlotPaperSize;
			PlotWindowArea = settings.PlotWindowArea;
			PlotPaperMargins = settings.PlotPaperMargins;
			PlotType = settings.PlotType;
		}
	}
}
