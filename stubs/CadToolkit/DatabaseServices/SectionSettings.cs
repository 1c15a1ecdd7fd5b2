// Stands in for the toolkit's section settings (Teigha.DatabaseServices.SectionSettings).
using System;
using System.Collections.Generic;
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// How a section shows each part of its result, for each kind of section. Each value keeps what is set;
	/// unset (and after Reset) it has the default of a new entity (layer 0, by layer) or of a new hatch
	/// (no pattern, angle 0, scale and spacing 1); switches are off and transparencies 0.
	/// </summary>
	public class SectionSettings : DBObject
	{
		readonly Dictionary<(SectionType, SectionGeometry, string), object> values = new Dictionary<(SectionType, SectionGeometry, string), object>();
		readonly Dictionary<SectionType, SectionGeneration> generation = new Dictionary<SectionType, SectionGeneration>();
		readonly Dictionary<SectionType, string> destinationFiles = new Dictionary<SectionType, string>();

		public SectionSettings() : base(IntPtr.Zero, true)
		{
		}

		public SectionType CurrentSectionType { get; set; }

		public void Reset()
		{
			values.Clear();
			generation.Clear();
			destinationFiles.Clear();
		}

		public void Reset(SectionType type)
		{
			foreach (var key in new List<(SectionType, SectionGeometry, string)>(values.Keys))
				if (key.Item1 == type)
					values.Remove(key);
			generation.Remove(type);
			destinationFiles.Remove(type);
		}

		public SectionGeneration GenerationOptions(SectionType type) => generation.TryGetValue(type, out SectionGeneration value) ? value : default(SectionGeneration);
		public void SetGenerationOptions(SectionType type, SectionGeneration options) => generation[type] = options;
		public string DestinationFile(SectionType type) => destinationFiles.TryGetValue(type, out string value) ? value : "";
		public void SetDestinationFile(SectionType type, string fileName) => destinationFiles[type] = fileName;

		/// <summary>No block is made for a section's result in the stand-in.</summary>
		public ObjectId DestinationBlock(SectionType type) => ObjectId.Null;

		/// <summary>The objects a section is taken of; the stand-in keeps none.</summary>
		public void GetSourceObjects(SectionType type, ObjectIdCollection ids)
		{
		}

		public Color Color(SectionType type, SectionGeometry geometry) => Get(type, geometry, "Color", Colors.Color.FromColorIndex(ColorMethod.ByLayer, 256));
		public void SetColor(SectionType type, SectionGeometry geometry, Color color) => Set(type, geometry, "Color", color);
		public string Layer(SectionType type, SectionGeometry geometry) => Get(type, geometry, "Layer", "0");
		public void SetLayer(SectionType type, SectionGeometry geometry, string name) => Set(type, geometry, "Layer", name);
		public string Linetype(SectionType type, SectionGeometry geometry) => Get(type, geometry, "Linetype", "ByLayer");
		public void SetLinetype(SectionType type, SectionGeometry geometry, string name) => Set(type, geometry, "Linetype", name);
		public double LinetypeScale(SectionType type, SectionGeometry geometry) => Get(type, geometry, "LinetypeScale", 1.0);
		public void SetLinetypeScale(SectionType type, SectionGeometry geometry, double scale) => Set(type, geometry, "LinetypeScale", scale);
		public string PlotStyleName(SectionType type, SectionGeometry geometry) => Get(type, geometry, "PlotStyleName", "ByLayer");
		public void SetPlotStyleName(SectionType type, SectionGeometry geometry, string name) => Set(type, geometry, "PlotStyleName", name);
		public LineWeight LineWeight(SectionType type, SectionGeometry geometry) => Get(type, geometry, "LineWeight", DatabaseServices.LineWeight.ByLayer);
		public void SetLineWeight(SectionType type, SectionGeometry geometry, LineWeight weight) => Set(type, geometry, "LineWeight", weight);
		public int FaceTransparency(SectionType type, SectionGeometry geometry) => Get(type, geometry, "FaceTransparency", 0);
		public void SetFaceTransparency(SectionType type, SectionGeometry geometry, int value) => Set(type, geometry, "FaceTransparency", value);
		public int EdgeTransparency(SectionType type, SectionGeometry geometry) => Get(type, geometry, "EdgeTransparency", 0);
		public void SetEdgeTransparency(SectionType type, SectionGeometry geometry, int value) => Set(type, geometry, "EdgeTransparency", value);
		public bool Visibility(SectionType type, SectionGeometry geometry) => Get(type, geometry, "Visibility", false);
		public void SetVisibility(SectionType type, SectionGeometry geometry, bool value) => Set(type, geometry, "Visibility", value);
		public bool HiddenLine(SectionType type, SectionGeometry geometry) => Get(type, geometry, "HiddenLine", false);
		public void SetHiddenLine(SectionType type, SectionGeometry geometry, bool value) => Set(type, geometry, "HiddenLine", value);
		public bool DivisionLines(SectionType type, SectionGeometry geometry) => Get(type, geometry, "DivisionLines", false);
		public void SetDivisionLines(SectionType type, SectionGeometry geometry, bool value) => Set(type, geometry, "DivisionLines", value);
		public bool HatchVisibility(SectionType type, SectionGeometry geometry) => Get(type, geometry, "HatchVisibility", false);
		public void SetHatchVisibility(SectionType type, SectionGeometry geometry, bool value) => Set(type, geometry, "HatchVisibility", value);
		public string GetHatchPatternName(SectionType type, SectionGeometry geometry) => Get(type, geometry, "HatchPatternName", "");
		public void SetHatchPatternName(SectionType type, SectionGeometry geometry, string name) => Set(type, geometry, "HatchPatternName", name);
		public HatchPatternType GetHatchPatternType(SectionType type, SectionGeometry geometry) => Get(type, geometry, "HatchPatternType", HatchPatternType.UserDefined);
		public void SetHatchPatternType(SectionType type, SectionGeometry geometry, HatchPatternType patternType) => Set(type, geometry, "HatchPatternType", patternType);
		public double HatchAngle(SectionType type, SectionGeometry geometry) => Get(type, geometry, "HatchAngle", 0.0);
		public void SetHatchAngle(SectionType type, SectionGeometry geometry, double angle) => Set(type, geometry, "HatchAngle", angle);
		public double HatchScale(SectionType type, SectionGeometry geometry) => Get(type, geometry, "HatchScale", 1.0);
		public void SetHatchScale(SectionType type, SectionGeometry geometry, double scale) => Set(type, geometry, "HatchScale", scale);
		public double HatchSpacing(SectionType type, SectionGeometry geometry) => Get(type, geometry, "HatchSpacing", 1.0);
		public void SetHatchSpacing(SectionType type, SectionGeometry geometry, double spacing) => Set(type, geometry, "HatchSpacing", spacing);

		T Get<T>(SectionType type, SectionGeometry geometry, string name, T unset)
		{
			return values.TryGetValue((type, geometry, name), out object value) ? (T)value : unset;
		}

		void Set(SectionType type, SectionGeometry geometry, string name, object value)
		{
			values[(type, geometry, name)] = value;
		}
	}
}
