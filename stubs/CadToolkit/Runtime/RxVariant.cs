// Stands in for the drawing toolkit's variant value (Teigha.Runtime.RxVariant): one value of a simple type.
using System;

namespace Teigha.Runtime
{
	public partial class RxVariant : RXObject
	{
		public RxVariant(bool value) : this((object)value)
		{
		}

		public RxVariant(int value) : this((object)value)
		{
		}

		public RxVariant(IntPtr value) : this((object)value)
		{
		}

		/// <summary>The value another variant holds.</summary>
		public RxVariant(RXObject value) : this(value is RxVariant variant ? variant.Value : value)
		{
		}

		RxVariant(object value) : base(IntPtr.Zero, true)
		{
			Value = value;
		}

		internal object Value { get; private set; }

		public bool Boolean
		{
			get => (bool)Value;
			set => Value = value;
		}
	}
}
