// Stands in for the toolkit's dimension (Teigha.DatabaseServices.Dimension): what every kind of dimension has.
using System;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A dimension: its own values of the dimension variables (given the defaults of a new drawing's
	/// Standard style), its text, and the measurement that each kind works out from its points. The
	/// dimension's block (lines, arrows, text) is not drawn; its extents are its defining points.
	/// </summary>
	public abstract partial class Dimension : Entity
	{
		protected internal Dimension(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}

		public string AlternatePrefix { get; set; } = "";
		public string AlternateSuffix { get; set; } = "";
		public bool AltSuppressLeadingZeros { get; set; }
		public bool AltSuppressTrailingZeros { get; set; }
		public bool AltSuppressZeroFeet { get; set; }
		public bool AltSuppressZeroInches { get; set; }
		public bool AltToleranceSuppressLeadingZeros { get; set; }
		public bool AltToleranceSuppressTrailingZeros { get; set; }
		public bool AltToleranceSuppressZeroFeet { get; set; }
		public bool AltToleranceSuppressZeroInches { get; set; }
		public int Dimadec { get; set; }
		public bool Dimalt { get; set; }
		public int Dimaltd { get; set; }
		public double Dimaltf { get; set; } = 25.4;
		public double Dimaltrnd { get; set; }
		public int Dimalttd { get; set; }
		public int Dimalttz { get; set; }
		public int Dimaltu { get; set; } = 2;
		public int Dimaltz { get; set; }
		public string Dimapost { get; set; } = "";
		public int Dimarcsym { get; set; }
		public double Dimasz { get; set; } = 0.18;
		public int Dimatfit { get; set; } = 3;
		public int Dimaunit { get; set; }
		public short Dimazin { get; set; }
		public string Dimblk1s { get; set; } = "";
		public string Dimblk2s { get; set; } = "";
		public string Dimblks { get; set; } = "";
		public double Dimcen { get; set; } = 0.09;
		public Color Dimclrd { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public Color Dimclre { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public Color Dimclrt { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public int Dimdec { get; set; } = 4;
		public double Dimdle { get; set; }
		public double Dimdli { get; set; } = 0.38;
		public char Dimdsep { get; set; } = '.';
		public string DimensionText { get; set; } = "";
		public double Dimexe { get; set; } = 0.18;
		public double Dimexo { get; set; } = 0.0625;
		public int Dimfrac { get; set; }
		public double Dimfxlen { get; set; } = 1;
		public bool DimfxlenOn { get; set; }
		public double Dimgap { get; set; } = 0.09;
		public double Dimjogang { get; set; } = Math.PI / 4;
		public int Dimjust { get; set; }
		public string Dimldrblks { get; set; } = "";
		public double Dimlfac { get; set; } = 1;
		public bool Dimlim { get; set; }
		public ObjectId Dimltex1 { get; set; }
		public ObjectId Dimltex2 { get; set; }
		public ObjectId Dimltype { get; set; }
		public int Dimlunit { get; set; } = 2;
		public LineWeight Dimlwd { get; set; } = LineWeight.ByBlock;
		public LineWeight Dimlwe { get; set; } = LineWeight.ByBlock;
		public string Dimpost { get; set; } = "";
		public double Dimrnd { get; set; }
		public bool Dimsah { get; set; }
		public double Dimscale { get; set; } = 1;
		public bool Dimsd1 { get; set; }
		public bool Dimsd2 { get; set; }
		public bool Dimse1 { get; set; }
		public bool Dimse2 { get; set; }
		public bool Dimsoxd { get; set; }
		public int Dimtad { get; set; }
		public int Dimtdec { get; set; } = 4;
		public double Dimtfac { get; set; } = 1;
		public int Dimtfill { get; set; }
		public Color Dimtfillclr { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public bool Dimtih { get; set; } = true;
		public bool Dimtix { get; set; }
		public double Dimtm { get; set; }
		public int Dimtmove { get; set; }
		public bool Dimtofl { get; set; }
		public bool Dimtoh { get; set; } = true;
		public bool Dimtol { get; set; }
		public int Dimtolj { get; set; } = 1;
		public double Dimtp { get; set; }
		public double Dimtsz { get; set; }
		public double Dimtvp { get; set; }
		public double Dimtxt { get; set; } = 0.18;
		public int Dimtzin { get; set; }
		public bool Dimupt { get; set; }
		public short Dimzin { get; set; }
		public bool DynamicDimension { get; set; }
		public double Elevation { get; set; }
		public double HorizontalRotation { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		/// <summary>
		/// Prefix and Suffix are plain values here that FormatMeasurement never reads, since it
		/// takes the prefix and suffix from Dimpost alone; in the toolkit they are read from and
		/// written into Dimpost.
		/// </summary>
		public string Prefix { get; set; } = "";
		public string Suffix { get; set; } = "";
		/// <summary>
		/// The zero flags below stand apart from Dimzin and Dimazin here. FormatMeasurement uses
		/// Dimzin bits 4 and 8 for lengths, but for angles it uses SuppressAngularLeadingZeros and
		/// SuppressAngularTrailingZeros rather than Dimazin. In the toolkit, each of these flags
		/// reads and sets its bit of Dimzin or Dimazin.
		/// </summary>
		public bool SuppressAngularLeadingZeros { get; set; }
		public bool SuppressLeadingZeros { get; set; }
		public bool SuppressTrailingZeros { get; set; }
		public bool SuppressZeroFeet { get; set; }
		public bool SuppressZeroInches { get; set; }
		public AttachmentPoint TextAttachment { get; set; } = AttachmentPoint.MiddleCenter;
		public double TextLineSpacingFactor { get; set; } = 1;
		public LineSpacingStyle TextLineSpacingStyle { get; set; } = LineSpacingStyle.AtLeast;
		public Point3d TextPosition { get; set; }
		public double TextRotation { get; set; }
		public bool ToleranceSuppressLeadingZeros { get; set; }
		public bool ToleranceSuppressTrailingZeros { get; set; }
		public bool ToleranceSuppressZeroFeet { get; set; }
		public bool ToleranceSuppressZeroInches { get; set; }
		public bool UsingDefaultTextPosition { get; set; } = true;

		/// <summary>What the points measure: a length, or an angle in radians.</summary>
		public abstract double Measurement { get; }

		public double CurrentMeasurement => Measurement;
		public double CenterMarkSize => Math.Abs(Dimcen);
		public CenterMarkType CenterMarkType => Dimcen > 0 ? CenterMarkType.Mark : Dimcen < 0 ? CenterMarkType.Line : CenterMarkType.None;

		internal override IEnumerable<Point3d> DefiningPoints => new[] { TextPosition };

		/// <summary>The angle at the vertex from one point to the other, 0 to π.</summary>
		internal static double AngleAt(Point3d vertex, Point3d first, Point3d second)
		{
			Vector3d a = first - vertex, b = second - vertex;
			return Math.Atan2(a.CrossProduct(b).Length, a.DotProduct(b));
		}
	}
}
