// Stands in for the toolkit's helix (Teigha.DatabaseServices.Helix).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A helix about an axis: it starts at StartPoint, which lies in the base plane (through the axis point,
	/// square to the axis), and winds Turns times (counter-clockwise about the axis when Twist is set) up
	/// to Height, its radius going from BaseRadius to TopRadius. Height is Turns times TurnHeight; the one
	/// that Constrain names stays when another of them changes. The parameter is the angle wound, 0 to
	/// 2π Turns. Its spline data is not built (no control points).
	/// </summary>
	public class Helix : Spline
	{
		Point3d axisPoint = Point3d.Origin;
		Vector3d axisVector = Vector3d.ZAxis;
		Point3d startPoint = new Point3d(1, 0, 0);
		double height = 1, turns = 1;

		public Helix()
		{
		}

		/// <summary>The axis point in the drawing file; read first, so that the values after it are taken about it.</summary>
		[Saved]
		internal Point3d AxisPoint
		{
			get => axisPoint;
			set => axisPoint = value;
		}

		public double TopRadius { get; set; } = 1;
		public bool Twist { get; set; } = true;

		public Vector3d AxisVector
		{
			get => axisVector;
			set
			{
				axisVector = value.GetNormal();
				startPoint = OnBasePlane(startPoint);
			}
		}

		/// <summary>Set, the point is taken to the base plane.</summary>
		public new Point3d StartPoint
		{
			get => startPoint;
			set => startPoint = OnBasePlane(value);
		}

		/// <summary>The start point's distance from the axis; set, the start point moves along its direction from the axis (or along the plane's X axis when it is on the axis).</summary>
		public double BaseRadius
		{
			get => startPoint.DistanceTo(axisPoint);
			set
			{
				Vector3d direction = startPoint - axisPoint;
				startPoint = axisPoint + (direction.IsZeroLength() ? axisVector.GetPerpendicularVector() : direction.GetNormal()) * value;
			}
		}

		/// <summary>A negative height is the same helix about the reversed axis.</summary>
		public double Height
		{
			get => height;
			set
			{
				if (value < 0)
				{
					axisVector = -axisVector;
					value = -value;
				}
				if (Constrain == ConstrainType.TurnHeight)
					turns = value / TurnHeight;
				height = value;
			}
		}

		public double Turns
		{
			get => turns;
			set
			{
				if (Constrain == ConstrainType.TurnHeight)
					height = value * TurnHeight;
				turns = value;
			}
		}

		public double TurnHeight
		{
			get => height / turns;
			set
			{
				if (Constrain == ConstrainType.Turns)
					height = turns * value;
				else
					turns = height / value;
			}
		}

		/// <summary>Which of Height, Turns and TurnHeight stays when another changes; read from the file after them, so that they are taken as saved.</summary>
		public ConstrainType Constrain { get; set; } = ConstrainType.Turns;

		/// <summary>The angle of the winding to the base plane at the base radius.</summary>
		public double TurnSlope => Math.Atan2(TurnHeight, 2 * Math.PI * BaseRadius);

		public double TotalLength => GetDistanceAtParameter(EndParam);

		public Point3d GetAxisPoint()
		{
			return axisPoint;
		}

		/// <summary>Moves the axis; with moveStartPoint the start point goes along by the same offset.</summary>
		public void SetAxisPoint(Point3d point, bool moveStartPoint)
		{
			if (moveStartPoint)
				startPoint += point - axisPoint;
			axisPoint = point;
		}

		/// <summary>The curve follows its values as they are set, so there is nothing left to build.</summary>
		public void CreateHelix()
		{
		}

		public override double StartParam => 0;
		public override double EndParam => 2 * Math.PI * turns;
		public override double Area => 0;

		public override Point3d GetPointAtParameter(double value)
		{
			double share = EndParam == 0 ? 0 : value / EndParam;
			Vector3d radial = startPoint - axisPoint;
			Vector3d xAxis = radial.IsZeroLength() ? axisVector.GetPerpendicularVector() : radial.GetNormal();
			Vector3d yAxis = axisVector.CrossProduct(xAxis) * (Twist ? 1 : -1);
			double radius = BaseRadius + (TopRadius - BaseRadius) * share;
			return axisPoint + axisVector * (height * share) + xAxis * (radius * Math.Cos(value)) + yAxis * (radius * Math.Sin(value));
		}

		public override double GetDistanceAtParameter(double value)
		{
			return NumericDistance(StartParam, value, Math.Max(1, (int)Math.Ceiling(value * 8)));
		}

		public override void TransformBy(Matrix3d transform)
		{
			Point3d top = axisPoint + axisVector * height;
			axisPoint = axisPoint.TransformBy(transform);
			startPoint = startPoint.TransformBy(transform);
			axisVector = top.TransformBy(transform) - axisPoint;
			height = axisVector.Length;
			axisVector = axisVector.GetNormal();
		}

		internal override IEnumerable<Point3d> DefiningPoints => Enumerable.Range(0, 65).Select(i => GetPointAtParameter(EndParam * i / 64));

		Point3d OnBasePlane(Point3d point)
		{
			return point - axisVector * (point - axisPoint).DotProduct(axisVector);
		}
	}
}
