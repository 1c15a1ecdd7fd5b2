// Stands in for the toolkit's multiline (Teigha.DatabaseServices.Mline): building it vertex by vertex, its lines and closest points.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// The multiline's vertices run along its reference line; each element of its style is a line at
	/// the element's offset times Scale to the left of it (in the plane of Normal), less the offset of
	/// the top element (Top justification), none (Zero) or that of the bottom element (Bottom).
	/// </summary>
	public partial class Mline
	{
		public void AppendSegment(Point3d newVertex)
		{
			vertices.Add(newVertex);
		}

		public void RemoveLastSegment(out Point3d lastVertex)
		{
			lastVertex = vertices[vertices.Count - 1];
			vertices.RemoveAt(vertices.Count - 1);
		}

		public void MoveVertexAt(int index, Point3d newPosition)
		{
			vertices[index] = newPosition;
		}

		public override void TransformBy(Matrix3d transform)
		{
			for (int i = 0; i < vertices.Count; i++)
				vertices[i] = vertices[i].TransformBy(transform);
			Normal = Normal.TransformBy(transform).GetNormal();
		}

		/// <summary>The index of the style's element whose line passes through the point; -1 when none does.</summary>
		public int Element(Point3d pt)
		{
			double[] offsets = Offsets();
			for (int k = 0; k < offsets.Length; k++)
				foreach (LineSegment3d segment in Segments(offsets[k]))
					if (segment.IsOn(pt, new Tolerance(1e-9, 1e-9)))
						return k;
			return -1;
		}

		/// <summary>The point of the reference line nearest the given one (its end segments taken on without end when extend is set).</summary>
		public Point3d GetClosestPointTo(Point3d givenPoint, bool extend, bool excludeCaps)
		{
			return Closest(givenPoint, new Vector3d(0, 0, 0), extend);
		}

		/// <summary>The point of the reference line nearest the given one when both are seen along the direction.</summary>
		public Point3d GetClosestPointTo(Point3d givenPoint, Vector3d normal, bool extend, bool excludeCaps)
		{
			return Closest(givenPoint, normal.GetNormal(), extend);
		}

		/// <summary>The nearest point, measured across the (unit or zero) direction of sight.</summary>
		Point3d Closest(Point3d givenPoint, Vector3d sight, bool extend)
		{
			List<LineSegment3d> segments = Segments(0).ToList();
			if (segments.Count == 0)
				return vertices.Count > 0 ? vertices[0] : givenPoint;
			Vector3d Across(Vector3d v) => v - sight * v.DotProduct(sight);
			Point3d best = segments[0].StartPoint;
			double bestDistance = Double.MaxValue;
			for (int i = 0; i < segments.Count; i++)
			{
				Point3d start = segments[i].StartPoint;
				Vector3d direction = Across(segments[i].EndPoint - start), toStart = Across(start - givenPoint);
				double t = direction.LengthSqrd == 0 ? 0 : -toStart.DotProduct(direction) / direction.LengthSqrd;
				bool open = extend && !IsClosed;
				t = Math.Max(t, open && i == 0 ? Double.MinValue : 0);
				t = Math.Min(t, open && i == segments.Count - 1 ? Double.MaxValue : 1);
				Point3d candidate = start + (segments[i].EndPoint - start) * t;
				double distance = Across(candidate - givenPoint).Length;
				if (distance < bestDistance)
				{
					best = candidate;
					bestDistance = distance;
				}
			}
			return best;
		}

		double[] Offsets()
		{
			MlineStyleElement[] elements = Style.IsNull ? new MlineStyleElement[0] : ((MlineStyle)Style.Database.Find(Style)).Elements.elements.ToArray();
			if (elements.Length == 0)
				return new double[0];
			double shift = Justification == MlineJustification.Top ? elements.Max(e => e.Offset) : Justification == MlineJustification.Bottom ? elements.Min(e => e.Offset) : 0;
			return elements.Select(e => (e.Offset - shift) * Scale).ToArray();
		}

		/// <summary>The segments of the line at the distance to the left of the reference line (closing back to the first vertex when closed).</summary>
		IEnumerable<LineSegment3d> Segments(double distance)
		{
			int count = IsClosed ? vertices.Count : vertices.Count - 1;
			for (int i = 0; i < count; i++)
			{
				Point3d a = vertices[i], b = vertices[(i + 1) % vertices.Count];
				Vector3d left = Normal.CrossProduct(b - a).GetNormal() * distance;
				yield return new LineSegment3d(a + left, b + left);
			}
		}
	}
}
