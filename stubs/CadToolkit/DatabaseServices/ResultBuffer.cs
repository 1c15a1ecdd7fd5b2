// Stands in for the toolkit's result buffer (Teigha.DatabaseServices.ResultBuffer): a list of typed values.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public partial class ResultBuffer : DisposableWrapper
	{
		readonly List<TypedValue> values;

		public ResultBuffer(params TypedValue[] values) : base(IntPtr.Zero, true)
		{
			this.values = new List<TypedValue>(values);
		}

		public TypedValue[] AsArray()
		{
			return values.ToArray();
		}

		public void Add(TypedValue value)
		{
			values.Add(value);
		}

		/// <summary>Each value as (type code,value), all in parentheses.</summary>
		public override string ToString()
		{
			return "(" + String.Concat(values.Select(value => value.ToString())) + ")";
		}
	}
}
