// Stands in for the toolkit's plot style (Teigha.DatabaseServices.PlotStyle).
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>A named plot style; its data is handed out and taken as a copy.</summary>
	public class PlotStyle : DisposableWrapper
	{
		PlotStyleData data = new PlotStyleData();

		internal PlotStyle() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public string LocalizedName { get; set; } = "";

		public PlotStyleData Data
		{
			get => data.Copy();
			set => data = value.Copy();
		}
	}
}
