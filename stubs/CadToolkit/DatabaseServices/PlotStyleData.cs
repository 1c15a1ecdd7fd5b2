// Stands in for the toolkit's values of a plot style (Teigha.DatabaseServices.PlotStyleData).
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	/// <summary>How a plot style plots: its values, compared by value.</summary>
	public class PlotStyleData
	{
		public bool AdaptiveLinetype { get; set; }
		public bool DitherOn { get; set; }
		public bool GrayScaleOn { get; set; }
		public double LinePatternSize { get; set; }
		public double Lineweight { get; set; }
		public double Screening { get; set; }
		public int ColorPolicy { get; set; }
		public int PhysicalPenNumber { get; set; }
		public int VirtualPenNumber { get; set; }
		public LineType LineType { get; set; }
		public FillStyle FillStyle { get; set; }
		public LineEndStyle LineEndStyle { get; set; }
		public LineJoinStyle LineJoinStyle { get; set; }
		public EntityColor Color { get; set; }

		internal PlotStyleData Copy() => (PlotStyleData)MemberwiseClone();

		public static bool operator ==(PlotStyleData a, PlotStyleData b) => a is null ? b is null : a.Equals(b);
		public static bool operator !=(PlotStyleData a, PlotStyleData b) => !(a == b);

		public override bool Equals(object obj)
		{
			return obj is PlotStyleData other && AdaptiveLinetype == other.AdaptiveLinetype && DitherOn == other.DitherOn && GrayScaleOn == other.GrayScaleOn &&
				LinePatternSize == other.LinePatternSize && Lineweight == other.Lineweight && Screening == other.Screening && ColorPolicy == other.ColorPolicy &&
				PhysicalPenNumber == other.PhysicalPenNumber && VirtualPenNumber == other.VirtualPenNumber && LineType == other.LineType &&
				FillStyle == other.FillStyle && LineEndStyle == other.LineEndStyle && LineJoinStyle == other.LineJoinStyle && Equals(Color, other.Color);
		}

		public override int GetHashCode()
		{
			return PhysicalPenNumber ^ VirtualPenNumber * 31 ^ Lineweight.GetHashCode();
		}
	}
}
