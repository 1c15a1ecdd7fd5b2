// Stands in for the drawing toolkit's NURBS surface entity (Teigha.DatabaseServices.NurbSurface).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A NURBS surface: a degree, knots and a row count in U and in V, and the control points, V
	/// running fastest (point (u, v) is number u * NumberOfControlPointsInV + v). Only a rational
	/// surface keeps weights; the others' are all 1. It is evaluated for real, as the sum of its
	/// control points by the products of the U and V B-spline basis functions.
	/// </summary>
	public class NurbSurface : Surface
	{
		readonly List<Point3d> points = new List<Point3d>();
		readonly List<double> weights = new List<double>();
		readonly List<double> uKnots = new List<double>();
		readonly List<double> vKnots = new List<double>();

		public NurbSurface()
		{
		}

		public NurbSurface(int uDegree, int vDegree, bool rational, int uNumControlPoints, int vNumControlPoints, Point3dCollection controlPoints, DoubleCollection weights, KnotCollection uKnots, KnotCollection vKnots)
		{
			Set(uDegree, vDegree, rational, uNumControlPoints, vNumControlPoints, controlPoints, weights, uKnots, vKnots);
		}

		public void Set(int uDegree, int vDegree, bool rational, int uNumControlPoints, int vNumControlPoints, Point3dCollection controlPoints, DoubleCollection weights, KnotCollection uKnots, KnotCollection vKnots)
		{
			DegreeInU = uDegree;
			DegreeInV = vDegree;
			IsRational = rational;
			NumberOfControlPointsInU = uNumControlPoints;
			NumberOfControlPointsInV = vNumControlPoints;
			points.Clear();
			points.AddRange(controlPoints);
			this.weights.Clear();
			this.weights.AddRange(rational ? (IEnumerable<double>)weights : points.Select(p => 1.0));
			this.uKnots.Clear();
			this.uKnots.AddRange(uKnots);
			this.vKnots.Clear();
			this.vKnots.AddRange(vKnots);
		}

		[Saved]
		public int DegreeInU { get; private set; }
		[Saved]
		public int DegreeInV { get; private set; }
		[Saved]
		public bool IsRational { get; private set; }
		[Saved]
		public int NumberOfControlPointsInU { get; private set; }
		[Saved]
		public int NumberOfControlPointsInV { get; private set; }

		public int NumberOfKnotsInU => uKnots.Count;
		public int NumberOfKnotsInV => vKnots.Count;
		public int NumberOfSpansInU => Spans(uKnots, DegreeInU, NumberOfControlPointsInU);
		public int NumberOfSpansInV => Spans(vKnots, DegreeInV, NumberOfControlPointsInV);
		public bool IsClosedInU => Enumerable.Range(0, NumberOfControlPointsInV).All(v => Point(0, v).IsEqualTo(Point(NumberOfControlPointsInU - 1, v)));
		public bool IsClosedInV => Enumerable.Range(0, NumberOfControlPointsInU).All(u => Point(u, 0).IsEqualTo(Point(u, NumberOfControlPointsInV - 1)));

		/// <summary>The stand-in's surfaces are made clamped, never periodic.</summary>
		public bool IsPeriodicInU => false;
		public bool IsPeriodicInV => false;
		public double PeriodInU => 0;
		public double PeriodInV => 0;

		public Point3dCollection ControlPoints => new Point3dCollection(points.ToArray());
		public KnotCollection UKnots => Knots(uKnots);
		public KnotCollection VKnots => Knots(vKnots);

		public Point3d GetControlPointAt(int uIndex, int vIndex)
		{
			return Point(uIndex, vIndex);
		}

		public void SetControlPointAt(int uIndex, int vIndex, Point3d point)
		{
			points[uIndex * NumberOfControlPointsInV + vIndex] = point;
		}

		public double GetWeight(int uIndex, int vIndex)
		{
			return weights[uIndex * NumberOfControlPointsInV + vIndex];
		}

		/// <summary>Only a rational surface has weights to change.</summary>
		public void SetWeight(int uIndex, int vIndex, double weight)
		{
			if (IsRational)
				weights[uIndex * NumberOfControlPointsInV + vIndex] = weight;
		}

		public Point3d Evaluate(double uParam, double vParam)
		{
			return Derivatives(uParam, vParam, 0)[0, 0];
		}

		public void Evaluate(double uParam, double vParam, out Point3d point, out Vector3d uDeriv, out Vector3d vDeriv)
		{
			Point3d[,] d = Derivatives(uParam, vParam, 1);
			point = d[0, 0];
			uDeriv = d[1, 0] - Point3d.Origin;
			vDeriv = d[0, 1] - Point3d.Origin;
		}

		public void Evaluate(double uParam, double vParam, out Point3d point, out Vector3d uDeriv, out Vector3d vDeriv, out Vector3d uuDeriv, out Vector3d uvDeriv, out Vector3d vvDeriv)
		{
			Point3d[,] d = Derivatives(uParam, vParam, 2);
			point = d[0, 0];
			uDeriv = d[1, 0] - Point3d.Origin;
			vDeriv = d[0, 1] - Point3d.Origin;
			uuDeriv = d[2, 0] - Point3d.Origin;
			uvDeriv = d[1, 1] - Point3d.Origin;
			vvDeriv = d[0, 2] - Point3d.Origin;
		}

		/// <summary>The point and the derivatives up to the order, order by order, U before V: (u, v), then (uu, uv, vv).</summary>
		public void Evaluate(double uParam, double vParam, int derivOrder, out Point3d point, ref Vector3dCollection derivatives)
		{
			Point3d[,] d = Derivatives(uParam, vParam, derivOrder);
			point = d[0, 0];
			derivatives.Clear();
			for (int order = 1; order <= derivOrder; order++)
				for (int k = order; k >= 0; k--)
					derivatives.Add(d[k, order - k] - Point3d.Origin);
		}

		public Vector3d GetNormal(double uParam, double vParam)
		{
			Evaluate(uParam, vParam, out Point3d point, out Vector3d uDeriv, out Vector3d vDeriv);
			return uDeriv.CrossProduct(vDeriv).GetNormal();
		}

		/// <summary>The parameters of the surface's point nearest to the given one, by Newton's method from the nearest point of a grid.</summary>
		public void GetParameterOfPoint(Point3d point, out double uParam, out double vParam)
		{
			double u0 = uKnots[DegreeInU], u1 = uKnots[NumberOfControlPointsInU], v0 = vKnots[DegreeInV], v1 = vKnots[NumberOfControlPointsInV];
			double best = double.MaxValue;
			uParam = u0;
			vParam = v0;
			for (int i = 0; i <= 16; i++)
				for (int j = 0; j <= 16; j++)
				{
					double u = u0 + (u1 - u0) * i / 16, v = v0 + (v1 - v0) * j / 16, distance = Evaluate(u, v).DistanceTo(point);
					if (distance < best)
					{
						best = distance;
						uParam = u;
						vParam = v;
					}
				}
			for (int step = 0; step < 50; step++)
			{
				Evaluate(uParam, vParam, out Point3d s, out Vector3d su, out Vector3d sv, out Vector3d suu, out Vector3d suv, out Vector3d svv);
				Vector3d r = s - point;
				double f = r.DotProduct(su), g = r.DotProduct(sv);
				double a = su.DotProduct(su) + r.DotProduct(suu), b = su.DotProduct(sv) + r.DotProduct(suv), c = sv.DotProduct(sv) + r.DotProduct(svv);
				double determinant = a * c - b * b;
				if (determinant == 0)
					break;
				double du = (g * b - f * c) / determinant, dv = (f * b - g * a) / determinant;
				uParam = Math.Min(u1, Math.Max(u0, uParam + du));
				vParam = Math.Min(v1, Math.Max(v0, vParam + dv));
				if (Math.Abs(du) + Math.Abs(dv) < 1e-14)
					break;
			}
		}

		public bool IsPointOnSurface(Point3d point)
		{
			GetParameterOfPoint(point, out double u, out double v);
			return Evaluate(u, v).IsEqualTo(point);
		}

		/// <summary>Whether the control points lie in one plane, so the surface does; then a point on it and its normal.</summary>
		public bool IsPlanar(out Point3d pointOnSurface, out Vector3d normal)
		{
			pointOnSurface = points.Count == 0 ? Point3d.Origin : points[0];
			normal = Vector3d.ZAxis;
			Point3d first = pointOnSurface;
			Vector3d direction = points.Select(p => p - first).FirstOrDefault(d => d.Length > Tolerance.Global.EqualPoint);
			Vector3d cross = points.Select(p => direction.CrossProduct(p - first)).FirstOrDefault(c => c.Length > Tolerance.Global.EqualVector * direction.Length);
			if (cross.Length == 0)
				return true;
			normal = cross.GetNormal();
			Vector3d n = normal;
			return points.All(p => Math.Abs((p - first).DotProduct(n)) <= Tolerance.Global.EqualPoint);
		}

		/// <summary>Adds a knot where there is none yet, keeping the surface as it is (Boehm's rule on each row).</summary>
		public void InsertKnotAtU(double param)
		{
			if (uKnots.Any(k => Math.Abs(k - param) <= 1e-10) || param < uKnots[0] || param > uKnots[uKnots.Count - 1])
				return;
			var rows = Enumerable.Range(0, NumberOfControlPointsInV).Select(v => Enumerable.Range(0, NumberOfControlPointsInU).Select(u => Index(u, v)).ToArray()).ToArray();
			InsertKnot(uKnots, DegreeInU, param, rows, true);
		}

		public void InsertKnotAtV(double param)
		{
			if (vKnots.Any(k => Math.Abs(k - param) <= 1e-10) || param < vKnots[0] || param > vKnots[vKnots.Count - 1])
				return;
			var rows = Enumerable.Range(0, NumberOfControlPointsInU).Select(u => Enumerable.Range(0, NumberOfControlPointsInV).Select(v => Index(u, v)).ToArray()).ToArray();
			InsertKnot(vKnots, DegreeInV, param, rows, false);
		}

		/// <summary>
		/// Adds a row of control points (one for each V) at the knot, which is added too: the row goes
		/// among the others where the knot falls among their Greville abscissae.
		/// </summary>
		public void InsertControlPointsAtU(double uParam, Point3dCollection controlPoints, DoubleCollection weights)
		{
			int at = Greville(uKnots, DegreeInU, NumberOfControlPointsInU).Count(g => g < uParam);
			var grid = Grid();
			grid.Insert(at, Enumerable.Range(0, NumberOfControlPointsInV).Select(v => (controlPoints[v], IsRational ? weights[v] : 1)).ToList());
			Regrid(grid);
			AddKnot(uKnots, uParam);
		}

		public void InsertControlPointsAtV(double vParam, Point3dCollection controlPoints, DoubleCollection weights)
		{
			int at = Greville(vKnots, DegreeInV, NumberOfControlPointsInV).Count(g => g < vParam);
			var grid = Grid();
			for (int u = 0; u < grid.Count; u++)
				grid[u].Insert(at, (controlPoints[u], IsRational ? weights[u] : 1));
			Regrid(grid);
			AddKnot(vKnots, vParam);
		}

		/// <summary>Drops the row of control points and the knot that goes with it (the index plus the degree, kept inside the interior knots).</summary>
		public void RemoveControlPointsAtU(int uIndex)
		{
			var grid = Grid();
			grid.RemoveAt(uIndex);
			Regrid(grid);
			uKnots.RemoveAt(Math.Min(Math.Max(uIndex + DegreeInU, DegreeInU + 1), uKnots.Count - DegreeInU - 2));
		}

		public void RemoveControlPointsAtV(int vIndex)
		{
			var grid = Grid();
			foreach (var row in grid)
				row.RemoveAt(vIndex);
			Regrid(grid);
			vKnots.RemoveAt(Math.Min(Math.Max(vIndex + DegreeInV, DegreeInV + 1), vKnots.Count - DegreeInV - 2));
		}

		/// <summary>The curve of the surface at the U parameter, running in V, as a spline.</summary>
		public Curve[] GetIsolineAtU(double uParam)
		{
			double[] basis = Basis(uKnots, DegreeInU, NumberOfControlPointsInU, uParam, 0)[0];
			return new Curve[] { Isoline(NumberOfControlPointsInV, DegreeInV, vKnots, j => Enumerable.Range(0, NumberOfControlPointsInU).Select(i => (basis[i], Index(i, j)))) };
		}

		/// <summary>The curve of the surface at the V parameter, running in U, as a spline.</summary>
		public Curve[] GetIsolineAtV(double vParam)
		{
			double[] basis = Basis(vKnots, DegreeInV, NumberOfControlPointsInV, vParam, 0)[0];
			return new Curve[] { Isoline(NumberOfControlPointsInU, DegreeInU, uKnots, i => Enumerable.Range(0, NumberOfControlPointsInV).Select(j => (basis[j], Index(i, j)))) };
		}

		/// <summary>The surface's four edges, as splines.</summary>
		public void Explode(DBObjectCollection entitySet)
		{
			foreach (double u in new[] { uKnots[DegreeInU], uKnots[NumberOfControlPointsInU] })
				entitySet.Add(GetIsolineAtU(u)[0]);
			foreach (double v in new[] { vKnots[DegreeInV], vKnots[NumberOfControlPointsInV] })
				entitySet.Add(GetIsolineAtV(v)[0]);
		}

		public override void TransformBy(Matrix3d transform)
		{
			for (int i = 0; i < points.Count; i++)
				points[i] = points[i].TransformBy(transform);
		}

		/// <summary>Points of the surface on a grid of sixteen steps each way.</summary>
		internal override IEnumerable<Point3d> DefiningPoints
		{
			get
			{
				if (points.Count == 0)
					yield break;
				double u0 = uKnots[DegreeInU], u1 = uKnots[NumberOfControlPointsInU], v0 = vKnots[DegreeInV], v1 = vKnots[NumberOfControlPointsInV];
				for (int i = 0; i <= 16; i++)
					for (int j = 0; j <= 16; j++)
						yield return Evaluate(u0 + (u1 - u0) * i / 16, v0 + (v1 - v0) * j / 16);
			}
		}

		/// <summary>The control points, weights and knots in the drawing file: rows of numbers split by ';' (x,y,z,weight; then the U knots; then the V knots).</summary>
		[Saved]
		internal string Nurbs
		{
			get => SavedAttribute.Join(points.Select((p, i) => new[] { p.X, p.Y, p.Z, weights[i] }).Concat(new[] { uKnots.ToArray(), vKnots.ToArray() }));
			set
			{
				double[][] rows = SavedAttribute.Split(value).ToArray();
				points.Clear();
				weights.Clear();
				foreach (double[] row in rows.Take(rows.Length - 2))
				{
					points.Add(new Point3d(row[0], row[1], row[2]));
					weights.Add(row[3]);
				}
				uKnots.Clear();
				uKnots.AddRange(rows[rows.Length - 2]);
				vKnots.Clear();
				vKnots.AddRange(rows[rows.Length - 1]);
			}
		}

		int Index(int u, int v) => u * NumberOfControlPointsInV + v;

		Point3d Point(int u, int v) => points[Index(u, v)];

		static KnotCollection Knots(List<double> knots)
		{
			var collection = new KnotCollection();
			foreach (double knot in knots)
				collection.Add(knot);
			return collection;
		}

		static int Spans(List<double> knots, int degree, int count)
		{
			int spans = 0;
			for (int i = degree; i < count && i + 1 < knots.Count; i++)
				if (knots[i + 1] > knots[i])
					spans++;
			return spans;
		}

		static IEnumerable<double> Greville(List<double> knots, int degree, int count)
		{
			return Enumerable.Range(0, count).Select(i => degree == 0 ? knots[i] : knots.Skip(i + 1).Take(degree).Average());
		}

		static void AddKnot(List<double> knots, double knot)
		{
			int at = knots.Count(k => k <= knot);
			knots.Insert(at, knot);
		}

		/// <summary>The control points and weights by U row, then V.</summary>
		List<List<(Point3d, double)>> Grid()
		{
			return Enumerable.Range(0, NumberOfControlPointsInU).Select(u => Enumerable.Range(0, NumberOfControlPointsInV).Select(v => (Point(u, v), weights[Index(u, v)])).ToList()).ToList();
		}

		void Regrid(List<List<(Point3d, double)>> grid)
		{
			NumberOfControlPointsInU = grid.Count;
			NumberOfControlPointsInV = grid.Count == 0 ? 0 : grid[0].Count;
			points.Clear();
			weights.Clear();
			foreach (var row in grid)
				foreach (var (point, weight) in row)
				{
					points.Add(point);
					weights.Add(weight);
				}
		}

		/// <summary>Boehm's knot insertion on each row of control point numbers (given along the direction of the knots).</summary>
		void InsertKnot(List<double> knots, int degree, double param, int[][] rows, bool alongU)
		{
			int n = rows[0].Length, span = Span(knots, degree, n, param);
			var grid = Grid();
			var newRows = new List<List<(Point3d, double)>>();
			foreach (int[] row in rows)
			{
				var result = new List<(Point3d, double)>();
				for (int i = 0; i <= n; i++)
				{
					if (i <= span - degree)
						result.Add(Homogeneous(row[i]));
					else if (i > span)
						result.Add(Homogeneous(row[i - 1]));
					else
					{
						double a = (param - knots[i]) / (knots[i + degree] - knots[i]);
						(Point3d p0, double w0) = Homogeneous(row[i - 1]);
						(Point3d p1, double w1) = Homogeneous(row[i]);
						result.Add((new Point3d((1 - a) * p0.X + a * p1.X, (1 - a) * p0.Y + a * p1.Y, (1 - a) * p0.Z + a * p1.Z), (1 - a) * w0 + a * w1));
					}
				}
				newRows.Add(result.Select(r => (new Point3d(r.Item1.X / r.Item2, r.Item1.Y / r.Item2, r.Item1.Z / r.Item2), r.Item2)).ToList());
			}
			if (alongU)
				grid = Enumerable.Range(0, n + 1).Select(u => newRows.Select(row => row[u]).ToList()).ToList();
			else
				grid = newRows;
			Regrid(grid);
			knots.Insert(span + 1, param);
		}

		(Point3d, double) Homogeneous(int index)
		{
			Point3d p = points[index];
			double w = weights[index];
			return (new Point3d(p.X * w, p.Y * w, p.Z * w), w);
		}

		Spline Isoline(int count, int degree, List<double> knots, Func<int, IEnumerable<(double, int)>> terms)
		{
			var controlPoints = new Point3dCollection();
			var curveWeights = new DoubleCollection();
			for (int k = 0; k < count; k++)
			{
				double x = 0, y = 0, z = 0, w = 0;
				foreach ((double basis, int index) in terms(k))
				{
					double bw = basis * weights[index];
					x += bw * points[index].X;
					y += bw * points[index].Y;
					z += bw * points[index].Z;
					w += bw;
				}
				controlPoints.Add(new Point3d(x / w, y / w, z / w));
				curveWeights.Add(w);
			}
			return new Spline(degree, IsRational, false, false, controlPoints, new DoubleCollection(knots.ToArray()), IsRational ? curveWeights : new DoubleCollection(), 0, 0);
		}

		/// <summary>The point and its partial derivatives up to the order: [k, l] is k times by U and l times by V (as a point from the origin).</summary>
		Point3d[,] Derivatives(double u, double v, int order)
		{
			double[][] nu = Basis(uKnots, DegreeInU, NumberOfControlPointsInU, u, order), nv = Basis(vKnots, DegreeInV, NumberOfControlPointsInV, v, order);
			var a = new double[order + 1, order + 1, 3];
			var w = new double[order + 1, order + 1];
			for (int k = 0; k <= order; k++)
				for (int l = 0; k + l <= order; l++)
					for (int i = 0; i < NumberOfControlPointsInU; i++)
						for (int j = 0; j < NumberOfControlPointsInV; j++)
						{
							double b = nu[k][i] * nv[l][j];
							if (b == 0)
								continue;
							double bw = b * weights[Index(i, j)];
							Point3d p = Point(i, j);
							a[k, l, 0] += bw * p.X;
							a[k, l, 1] += bw * p.Y;
							a[k, l, 2] += bw * p.Z;
							w[k, l] += bw;
						}
			// The rational surface's derivatives from those of its numerator and weight (quotient rule).
			var s = new double[order + 1, order + 1, 3];
			for (int k = 0; k <= order; k++)
				for (int l = 0; k + l <= order; l++)
					for (int c = 0; c < 3; c++)
					{
						double value = a[k, l, c];
						for (int j = 1; j <= l; j++)
							value -= Binomial(l, j) * w[0, j] * s[k, l - j, c];
						for (int i = 1; i <= k; i++)
							for (int j = 0; j <= l; j++)
								value -= Binomial(k, i) * Binomial(l, j) * w[i, j] * s[k - i, l - j, c];
						s[k, l, c] = value / w[0, 0];
					}
			var result = new Point3d[order + 1, order + 1];
			for (int k = 0; k <= order; k++)
				for (int l = 0; k + l <= order; l++)
					result[k, l] = new Point3d(s[k, l, 0], s[k, l, 1], s[k, l, 2]);
			return result;
		}

		static double Binomial(int n, int k)
		{
			double result = 1;
			for (int i = 1; i <= k; i++)
				result = result * (n - k + i) / i;
			return result;
		}

		/// <summary>The knot span that holds the parameter: the last one that starts at or before it, within the curve's range.</summary>
		static int Span(List<double> knots, int degree, int count, double t)
		{
			int span = degree;
			while (span < count - 1 && t >= knots[span + 1])
				span++;
			return span;
		}

		/// <summary>Each basis function and its derivatives up to the order at the parameter: [derivative][function].</summary>
		static double[][] Basis(List<double> knots, int degree, int count, double t, int order)
		{
			var result = new double[order + 1][];
			for (int k = 0; k <= order; k++)
				result[k] = new double[count];
			int span = Span(knots, degree, count, t);
			// The non-zero functions of each degree up to the surface's, by the Cox-de Boor recurrence.
			var table = new double[degree + 1][];
			table[0] = new[] { 1.0 };
			for (int d = 1; d <= degree; d++)
			{
				table[d] = new double[d + 1];
				for (int j = 0; j <= d; j++)
				{
					int i = span - d + j;
					double value = 0;
					if (j > 0)
					{
						double width = knots[i + d] - knots[i];
						if (width != 0)
							value += (t - knots[i]) / width * table[d - 1][j - 1];
					}
					if (j < d)
					{
						double width = knots[i + d + 1] - knots[i + 1];
						if (width != 0)
							value += (knots[i + d + 1] - t) / width * table[d - 1][j];
					}
					table[d][j] = value;
				}
			}
			// The k-th derivative of a function of the degree is the degree's falling factorial times the
			// k-th difference of the functions k degrees lower, each divided by its knot width.
			for (int k = 0; k <= order && k <= degree; k++)
			{
				var difference = (double[])table[degree - k].Clone();
				for (int level = 1; level <= k; level++)
				{
					int d = degree - k + level;
					var next = new double[d + 1];
					for (int j = 0; j <= d; j++)
					{
						int i = span - d + j;
						double value = 0;
						if (j > 0 && knots[i + d] != knots[i])
							value += difference[j - 1] / (knots[i + d] - knots[i]);
						if (j < d && knots[i + d + 1] != knots[i + 1])
							value -= difference[j] / (knots[i + d + 1] - knots[i + 1]);
						next[j] = value * d;
					}
					difference = next;
				}
				for (int j = 0; j <= degree; j++)
					result[k][span - degree + j] = difference[j];
			}
			return result;
		}
	}
}
