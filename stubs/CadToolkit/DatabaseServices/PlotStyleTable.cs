// Stands in for the toolkit's plot style table (Teigha.DatabaseServices.PlotStyleTable).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>A table of named plot styles, in order, with its line weights and settings; a new table holds the style Normal.</summary>
	public class PlotStyleTable : DisposableWrapper
	{
		readonly List<PlotStyle> styles = new List<PlotStyle> { new PlotStyle { Name = "Normal" } };
		readonly List<double> lineweights = new List<double>();

		internal PlotStyleTable() : base(IntPtr.Zero, true)
		{
		}

		public bool ApplyScaleFactor { get; set; }
		public bool DisplayCustomLineweightUnits { get; set; }
		public bool AciTableAvailable { get; set; }
		public double ScaleFactor { get; set; } = 1;
		public string Description { get; set; } = "";
		public int PlotStyleSize => styles.Count;
		public int LineweightSize => lineweights.Count;

		public DoubleCollection Lineweights
		{
			get => new DoubleCollection(lineweights.ToArray());
			set
			{
				lineweights.Clear();
				lineweights.AddRange(value);
			}
		}

		public PlotStyle[] PlotStyleArr
		{
			get => styles.ToArray();
			set
			{
				styles.Clear();
				styles.AddRange(value);
			}
		}

		public double GetLineweightAt(int index) => lineweights[index];

		/// <summary>Sets the weight at the place, the list growing to it when needed.</summary>
		public void SetLineweightAt(double value, int index)
		{
			while (lineweights.Count <= index)
				lineweights.Add(0);
			lineweights[index] = value;
		}

		public PlotStyle PlotStyleAt(int index) => styles[index];
		public PlotStyle PlotStyleAt(string name) => styles.FirstOrDefault(style => String.Equals(style.Name, name, StringComparison.OrdinalIgnoreCase));

		public void AddPlotStyle(PlotStyle plotStyle)
		{
			styles.Add(plotStyle);
		}

		public PlotStyle AddNewPlotStyle(string name)
		{
			var style = new PlotStyle { Name = name };
			styles.Add(style);
			return style;
		}

		public PlotStyle DelPlotStyle(PlotStyle plotStyle)
		{
			styles.Remove(plotStyle);
			return plotStyle;
		}

		/// <summary>Puts the named styles first, in the order given; the others follow in their order.</summary>
		public void SetOrdering(string[] names)
		{
			var ordered = names.Select(name => PlotStyleAt(name)).Where(style => style != null).ToList();
			styles.RemoveAll(ordered.Contains);
			styles.InsertRange(0, ordered);
		}
	}
}
