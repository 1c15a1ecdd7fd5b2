// Stands in for the toolkit's lightweight polyline (Teigha.DatabaseServices.Polyline): its pieces and its parts, beside Polyline.cs.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Polyline
	{
		internal override bool IsClosed => Closed;

		/// <summary>One piece per segment.</summary>
		internal override IEnumerable<CurvePiece> ExactPieces
		{
			get
			{
				PolylineSegments segments = Segments;
				for (int i = 0; i < segments.Count; i++)
				{
					if (!segments.IsArc(i))
					{
						yield return CurvePiece.Straight(segments.Start(i), segments.End(i));
						continue;
					}
					segments.Arc(i, out Point3d center, out double radius, out _, out double sweep);
					yield return CurvePiece.Round(center, radius, segments.Start(i), new Vector3d(0, 0, Math.Sign(sweep)), Math.Abs(sweep));
				}
			}
		}

		/// <summary>
		/// The polyline from one parameter to the other (on a closed polyline the second may pass the end and
		/// go on from the start): a vertex at each end and at each vertex between, each part of an arc
		/// keeping its share of the bulge's angle.
		/// </summary>
		internal override Curve Between(double from, double to)
		{
			int count = Segments.Count;
			var part = new Polyline();
			for (double at = from; at < to - 1e-9; at = Math.Min(Math.Floor(at) + 1, to))
			{
				double next = Math.Min(Math.Floor(at) + 1, to);
				var vertex = vertices[(int)Math.Floor(at) % count];
				double bulge = Math.Tan(Math.Atan(vertex.Bulge) * (next - at));
				part.vertices.Add((ToPoint2d(GetPointAtParameter(at % count)), bulge, vertex.StartWidth, vertex.EndWidth));
			}
			part.vertices.Add((ToPoint2d(GetPointAtParameter(to > count ? to - count : to)), 0, 0, 0));
			return part;
		}

		static Point2d ToPoint2d(Point3d point)
		{
			return new Point2d(point.X, point.Y);
		}
	}
}
