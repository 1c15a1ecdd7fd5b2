// Stands in for the drawing toolkit's parameter interval (Teigha.Geometry.Interval).
using System;
using System.Globalization;

namespace Teigha.Geometry
{
	/// <summary>A range of parameters; made with a tolerance only, it is unbounded on both sides.</summary>
	public class Interval : IDisposable
	{
		public Interval() : this(1e-12)
		{
		}

		public Interval(double tolerance)
		{
			Tolerance = tolerance;
		}

		public Interval(double lowerBound, double upperBound, double tolerance)
		{
			LowerBound = lowerBound;
			UpperBound = upperBound;
			IsBoundedBelow = IsBoundedAbove = true;
			Tolerance = tolerance;
		}

		public double LowerBound { get; private set; }
		public double UpperBound { get; private set; }
		public bool IsBoundedBelow { get; private set; }
		public bool IsBoundedAbove { get; private set; }
		public bool IsBounded => IsBoundedBelow && IsBoundedAbove;
		public double Tolerance { get; set; }
		public double Length => IsBounded ? UpperBound - LowerBound : -1;

		public void Set(double lowerBound, double upperBound)
		{
			LowerBound = lowerBound;
			UpperBound = upperBound;
			IsBoundedBelow = IsBoundedAbove = true;
		}

		public bool Contains(double value)
		{
			return (!IsBoundedBelow || value >= LowerBound - Tolerance) && (!IsBoundedAbove || value <= UpperBound + Tolerance);
		}

		/// <summary>
		/// Shifts the value by whole periods towards the interval: down until it is not above the
		/// upper bound, or up until it is not below the lower bound; answers whether it then lies inside.
		/// </summary>
		public unsafe bool IsPeriodicallyOn(double period, out double value)
		{
			// The value comes in through the out parameter too (the caller sets it first).
			fixed (double* given = &value)
				return IsPeriodicallyOn(period, given);
		}

		unsafe bool IsPeriodicallyOn(double period, double* valuePointer)
		{
			ref double value = ref *valuePointer;
			if (!IsBounded || period <= 0)
				return true;
			if (IsBoundedAbove && value > UpperBound + Tolerance)
				value -= Math.Ceiling((value - UpperBound - Tolerance) / period) * period;
			else if (IsBoundedBelow && value < LowerBound - Tolerance)
				value += Math.Ceiling((LowerBound - Tolerance - value) / period) * period;
			return Contains(value);
		}

		public void Dispose()
		{
		}

		public override string ToString()
		{
			return IsBounded ? String.Format(CultureInfo.InvariantCulture, "[{0},{1}]", LowerBound, UpperBound) : "(unbounded)";
		}
	}
}
