// Stands in for the toolkit's result buffer (Teigha.DatabaseServices.ResultBuffer): walking it, and equal by value.
using System;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class ResultBuffer
	{
		public ResultBufferEnumerator GetEnumerator()
		{
			return new ResultBufferEnumerator(values);
		}

		/// <summary>The managed buffer of a native one: the stand-in keeps no native buffers, so it is a new empty buffer.</summary>
		public static ResultBuffer Create(IntPtr unmanagedPointer, bool autoDelete)
		{
			return new ResultBuffer();
		}

		public override bool Equals(object obj)
		{
			return obj is ResultBuffer other && values.SequenceEqual(other.values);
		}

		public override int GetHashCode()
		{
			return values.Aggregate(values.Count, (hash, value) => hash * 31 + value.GetHashCode());
		}

		public static bool operator ==(ResultBuffer a, ResultBuffer b)
		{
			return ReferenceEquals(a, b) || a is object && a.Equals(b);
		}

		public static bool operator !=(ResultBuffer a, ResultBuffer b)
		{
			return !(a == b);
		}
	}
}
