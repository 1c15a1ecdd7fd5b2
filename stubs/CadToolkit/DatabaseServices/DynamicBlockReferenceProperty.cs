// Stands in for the toolkit's dynamic block property (Teigha.DatabaseServices.DynamicBlockReferenceProperty): a named value of a block reference.
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>The stand-in has no dynamic blocks, so no reference has one; its members are those its callers read.</summary>
	public class DynamicBlockReferenceProperty : DisposableWrapper
	{
		internal DynamicBlockReferenceProperty(string propertyName, object value) : base(IntPtr.Zero, true)
		{
			PropertyName = propertyName;
			Value = value;
		}

		public string PropertyName { get; }
		public object Value { get; set; }
		public bool VisibleInCurrentVisibilityState => true;

		/// <summary>A free value: no list of allowed values.</summary>
		public object[] GetAllowedValues()
		{
			return new object[0];
		}

		public bool ReadOnly { get; internal set; }
		public DynamicBlockReferencePropertyUnitsType UnitsType { get; internal set; }
	}
}
