// Stands in for the drawing toolkit's variant value (Teigha.Runtime.RxVariant): more simple types, the kind held, and setting a value of another kind.
using System;

namespace Teigha.Runtime
{
	public partial class RxVariant
	{
		/// <summary>An empty variant.</summary>
		public RxVariant() : this((object)null)
		{
		}

		public RxVariant(ushort value) : this((object)value)
		{
		}

		public RxVariant(short value) : this((object)value)
		{
		}

		public RxVariant(uint value) : this((object)value)
		{
		}

		public RxVariant(long value) : this((object)value)
		{
		}

		public RxVariant(string value) : this((object)value)
		{
		}

		public RxVariantType Type
		{
			get
			{
				// Only bools, strings and empty values get their own kind here; every number or
				// pointer gives RX_VAR_OTHER, unlike the toolkit's variant, which reports each
				// numeric kind.
				switch (Value)
				{
					case bool _: return RxVariantType.RX_VAR_BOOL;
					case string _: return RxVariantType.RX_VAR_STR;
					case null: return RxVariantType.RX_VAR_EMPTY;
					default: return RxVariantType.RX_VAR_OTHER;
				}
			}
		}

		public byte UInt8 { get => (byte)Value; set => Value = value; }
		public sbyte Int8 { get => (sbyte)Value; set => Value = value; }
		public ushort UInt16 { get => (ushort)Value; set => Value = value; }
		public short Int16 { get => (short)Value; set => Value = value; }
		public uint UInt32 { get => (uint)Value; set => Value = value; }
		public int Int32 { get => (int)Value; set => Value = value; }
		public long Int64 { get => (long)Value; set => Value = value; }
		public IntPtr IntPtr { get => (IntPtr)Value; set => Value = value; }
		public string Str { get => (string)Value; set => Value = value; }
	}
}
