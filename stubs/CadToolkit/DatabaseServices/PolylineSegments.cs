// Part of the toolkit stand-in: the geometry of a polyline's segments, shared by Polyline and Polyline2d.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Segment i runs from vertex i to the next (the last one back to the first when closed). It is
	/// straight, or an arc when the vertex's bulge is not 0: the bulge is the tangent of a quarter of
	/// the included angle, positive for counter-clockwise. Vertex i sits at parameter i; along an arc
	/// the parameter goes with the angle.
	/// </summary>
	sealed class PolylineSegments
	{
		readonly Point3d[] points;
		readonly double[] bulges;

		internal PolylineSegments(Point3d[] points, double[] bulges, bool closed)
		{
			this.points = points;
			this.bulges = bulges;
			Count = points.Length < 2 ? 0 : closed ? points.Length : points.Length - 1;
		}

		internal int Count { get; }

		internal Point3d Start(int index) => points[index];
		internal Point3d End(int index) => points[(index + 1) % points.Length];
		internal bool IsArc(int index) => bulges[index] != 0;

		internal double Length
		{
			get
			{
				double length = 0;
				for (int i = 0; i < Count; i++)
					length += SegmentLength(i);
				return length;
			}
		}

		/// <summary>The area inside the polyline, closed by a straight line when it is open.</summary>
		internal double Area
		{
			get
			{
				double twice = 0;
				for (int i = 0; i < points.Length; i++)
				{
					Point3d a = points[i], b = points[(i + 1) % points.Length];
					twice += a.X * b.Y - b.X * a.Y;
				}
				for (int i = 0; i < Count; i++)
					if (IsArc(i))
					{
						Arc(i, out _, out double radius, out _, out double sweep);
						twice += Math.Sign(sweep) * radius * radius * (Math.Abs(sweep) - Math.Sin(Math.Abs(sweep)));
					}
				return Math.Abs(twice) / 2;
			}
		}

		internal Point3d PointAt(double param)
		{
			int i = Segment(param);
			double fraction = param - i;
			if (!IsArc(i))
				return Start(i) + (End(i) - Start(i)) * fraction;
			Arc(i, out Point3d center, out double radius, out double startAngle, out double sweep);
			double angle = startAngle + sweep * fraction;
			return new Point3d(center.X + radius * Math.Cos(angle), center.Y + radius * Math.Sin(angle), center.Z);
		}

		internal double DistanceAt(double param)
		{
			int segment = Segment(param);
			double distance = 0;
			for (int i = 0; i < segment; i++)
				distance += SegmentLength(i);
			return distance + SegmentLength(segment) * (param - segment);
		}

		/// <summary>The arc of segment i: its centre, radius, the angle of its start and its signed included angle.</summary>
		internal void Arc(int index, out Point3d center, out double radius, out double startAngle, out double sweep)
		{
			Point3d start = Start(index), end = End(index);
			double bulge = bulges[index], dx = end.X - start.X, dy = end.Y - start.Y;
			double chord = Math.Sqrt(dx * dx + dy * dy), offset = (1 - bulge * bulge) / (4 * bulge);
			sweep = 4 * Math.Atan(bulge);
			radius = chord / (2 * Math.Abs(Math.Sin(sweep / 2)));
			center = new Point3d((start.X + end.X) / 2 - dy * offset, (start.Y + end.Y) / 2 + dx * offset, start.Z);
			startAngle = Math.Atan2(start.Y - center.Y, start.X - center.X);
		}

		double SegmentLength(int index)
		{
			if (!IsArc(index))
				return Start(index).DistanceTo(End(index));
			Arc(index, out _, out double radius, out _, out double sweep);
			return radius * Math.Abs(sweep);
		}

		int Segment(double param)
		{
			return Math.Max(0, Math.Min((int)Math.Floor(param), Count - 1));
		}
	}
}
