// Stands in for the toolkit's hatch (Teigha.DatabaseServices.Hatch).
using System;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A hatch keeps its pattern and gradient settings and its loops (Hatch.Loops.cs); the stand-in does not work out pattern lines, so it has none and no area.</summary>
	public partial class Hatch : Entity
	{
		public Hatch() : base(IntPtr.Zero, true)
		{
		}

		public string PatternName { get; set; } = "SOLID";
		public HatchPatternType PatternType { get; set; } = HatchPatternType.PreDefined;
		public double PatternAngle { get; set; }
		public double PatternScale { get; set; } = 1;
		public double PatternSpace { get; set; } = 1;
		public bool PatternDouble { get; set; }
		public bool Associative { get; set; }
		public Color BackgroundColor { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 0);
		public double Elevation { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public Point2d Origin { get; set; }
		public bool IsGradient { get; set; }
		public string GradientName { get; set; } = "";
		public GradientPatternType GradientType { get; set; }
		public double GradientAngle { get; set; }
		public float GradientShift { get; set; }
		public bool GradientOneColorMode { get; set; }
		public float ShadeTintValue { get; set; }
		public bool IsHatch => !IsGradient;
		public bool IsSolidFill => PatternName.Equals("SOLID", StringComparison.OrdinalIgnoreCase);
		public int NumberOfHatchLines => 0;
		public int NumberOfPatternDefinitions => 0;
		public double Area => 0;
	}
}
