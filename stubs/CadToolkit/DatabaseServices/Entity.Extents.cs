// Stands in for the toolkit's entities (Teigha.DatabaseServices): the box around each entity's geometry.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>The box around the entity; one with no geometry of its own has none.</summary>
		public virtual Extents3d GeometricExtents => throw new Runtime.Exception("eInvalidExtents: " + GetType().Name);
	}

	public abstract partial class Curve
	{
		/// <summary>The box around points taken closely along the curve (its ends and vertices among them).</summary>
		public override Extents3d GeometricExtents
		{
			get
			{
				Extents3d extents = Extents3d.Empty;
				foreach (double value in Samples())
					extents.AddPoint(GetPointAtParameter(value));
				return extents;
			}
		}

		/// <summary>
		/// The point of the curve closest to the given one: the closest of the samples, then narrowed down
		/// between its neighbours to where the line to the given point is square to the curve. The curve is
		/// not extended.
		/// </summary>
		public virtual Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
		{
			double[] samples = Samples();
			int best = 0;
			for (int i = 1; i < samples.Length; i++)
				if (GetPointAtParameter(samples[i]).DistanceTo(givenPoint) < GetPointAtParameter(samples[best]).DistanceTo(givenPoint))
					best = i;
			Func<double, double> along = t => (GetPointAtParameter(t) - givenPoint).Dot(Tangent(t));
			double low = samples[Math.Max(best - 1, 0)], high = samples[Math.Min(best + 1, samples.Length - 1)];
			if (along(low) > 0 || along(high) < 0)
				return GetPointAtParameter(samples[best]);
			for (int i = 0; i < 100; i++)
			{
				double middle = (low + high) / 2;
				if (along(middle) < 0)
					low = middle;
				else
					high = middle;
			}
			return GetPointAtParameter((low + high) / 2);
		}

		/// <summary>Parameters from start to end, 64 to each unit of parameter, so a polyline's vertices are among them.</summary>
		double[] Samples()
		{
			int count = 64 * Math.Max(1, (int)Math.Ceiling(EndParam - StartParam));
			var samples = new double[count + 1];
			for (int i = 0; i <= count; i++)
				samples[i] = StartParam + (EndParam - StartParam) * i / count;
			return samples;
		}
	}

	public partial class Circle
	{
		public override Extents3d GeometricExtents
		{
			get
			{
				Vector3d.Axes(Normal, out Vector3d xAxis, out Vector3d yAxis);
				var half = new Vector3d(Radius * Math.Sqrt(xAxis.X * xAxis.X + yAxis.X * yAxis.X), Radius * Math.Sqrt(xAxis.Y * xAxis.Y + yAxis.Y * yAxis.Y), Radius * Math.Sqrt(xAxis.Z * xAxis.Z + yAxis.Z * yAxis.Z));
				return new Extents3d(Center + half * -1, Center + half);
			}
		}
	}

	public partial class Line
	{
		public override Extents3d GeometricExtents
		{
			get
			{
				Extents3d extents = Extents3d.Empty;
				extents.AddPoint(StartPoint);
				extents.AddPoint(EndPoint);
				return extents;
			}
		}

		public override Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
		{
			Vector3d along = EndPoint - StartPoint;
			double length = along.Dot(along);
			double t = length == 0 ? 0 : (givenPoint - StartPoint).Dot(along) / length;
			return StartPoint + along * (extend ? t : Math.Max(0, Math.Min(1, t)));
		}
	}

	public partial class DBText
	{
		/// <summary>The stand-in has no fonts: the text's box is its insertion point.</summary>
		public override Extents3d GeometricExtents => new Extents3d(Position, Position);
	}
}
