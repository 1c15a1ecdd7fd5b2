// Stands in for the toolkit's kinds of dimension (Teigha.DatabaseServices): each made from its points, its text and its style.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class AlignedDimension
	{
		public AlignedDimension(Point3d xLine1Point, Point3d xLine2Point, Point3d dimLine, string dimText, ObjectId dimStyle) : this()
		{
			XLine1Point = xLine1Point;
			XLine2Point = xLine2Point;
			DimLinePoint = dimLine;
			SetTextAndStyle(dimText, dimStyle);
		}
	}

	public partial class RotatedDimension
	{
		public RotatedDimension(double rotation, Point3d line1Point, Point3d line2Point, Point3d dimensionLinePoint, string dimensionText, ObjectId dimensionStyle) : this()
		{
			Rotation = rotation;
			XLine1Point = line1Point;
			XLine2Point = line2Point;
			DimLinePoint = dimensionLinePoint;
			SetTextAndStyle(dimensionText, dimensionStyle);
		}
	}

	public partial class RadialDimension
	{
		public RadialDimension(Point3d center, Point3d chordPoint, double leaderLength, string dimensionText, ObjectId dimensionStyle) : this()
		{
			Center = center;
			ChordPoint = chordPoint;
			LeaderLength = leaderLength;
			SetTextAndStyle(dimensionText, dimensionStyle);
		}
	}

	public partial class DiametricDimension
	{
		public DiametricDimension(Point3d chordPoint, Point3d farChordPoint, double leaderLength, string dimensionText, ObjectId dimensionStyle) : this()
		{
			ChordPoint = chordPoint;
			FarChordPoint = farChordPoint;
			LeaderLength = leaderLength;
			SetTextAndStyle(dimensionText, dimensionStyle);
		}
	}

	public partial class Point3AngularDimension
	{
		public Point3AngularDimension(Point3d centerPoint, Point3d xLine1Point, Point3d xLine2Point, Point3d arcPoint, string dimensionText, ObjectId dimensionStyle) : this()
		{
			CenterPoint = centerPoint;
			XLine1Point = xLine1Point;
			XLine2Point = xLine2Point;
			ArcPoint = arcPoint;
			SetTextAndStyle(dimensionText, dimensionStyle);
		}

		internal override bool IsAngular => true;
	}

	public partial class LineAngularDimension2
	{
		public LineAngularDimension2(Point3d xLine1Start, Point3d xLine1End, Point3d xLine2Start, Point3d xLine2End, Point3d arcPoint, string dimensionText, ObjectId dimensionStyle) : this()
		{
			XLine1Start = xLine1Start;
			XLine1End = xLine1End;
			XLine2Start = xLine2Start;
			XLine2End = xLine2End;
			ArcPoint = arcPoint;
			SetTextAndStyle(dimensionText, dimensionStyle);
		}

		internal override bool IsAngular => true;
	}

	public partial class ArcDimension
	{
		public ArcDimension(Point3d centerPoint, Point3d xLine1Point, Point3d xLine2Point, Point3d arcPoint, string dimensionText, ObjectId dimensionStyle) : this()
		{
			CenterPoint = centerPoint;
			XLine1Point = xLine1Point;
			XLine2Point = xLine2Point;
			ArcPoint = arcPoint;
			SetTextAndStyle(dimensionText, dimensionStyle);
		}
	}

	public partial class OrdinateDimension
	{
		public OrdinateDimension(bool useXAxis, Point3d definingPoint, Point3d leaderEndPoint, string dimText, ObjectId dimStyle) : this()
		{
			UsingXAxis = useXAxis;
			DefiningPoint = definingPoint;
			LeaderEndPoint = leaderEndPoint;
			SetTextAndStyle(dimText, dimStyle);
		}
	}

	public partial class RadialDimensionLarge
	{
		public RadialDimensionLarge(Point3d center, Point3d chordPoint, Point3d overrideCenter, Point3d jogPoint, double jogAngle, string dimText, ObjectId dimStyle) : this()
		{
			Center = center;
			ChordPoint = chordPoint;
			OverrideCenter = overrideCenter;
			JogPoint = jogPoint;
			JogAngle = jogAngle;
			SetTextAndStyle(dimText, dimStyle);
		}
	}
}
