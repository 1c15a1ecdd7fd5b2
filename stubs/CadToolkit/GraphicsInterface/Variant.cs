// Stands in for the toolkit's variant of the drawing interface (Teigha.GraphicsInterface.Variant): one value, read as each simple type.
using System;
using Teigha.Colors;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	/// <summary>An unset variant holds no value and reads as zero, false and the empty text.</summary>
	public class Variant : RXObject
	{
		readonly object value;

		internal Variant(object value) : base(IntPtr.Zero, true)
		{
			this.value = value;
		}

		public VariantType Type => default(VariantType);
		public bool Boolean => value != null && Convert.ToBoolean(value);
		public sbyte Char => Convert.ToSByte(value ?? 0);
		public byte Uchar => Convert.ToByte(value ?? 0);
		public short Short => Convert.ToInt16(value ?? 0);
		public ushort Ushort => Convert.ToUInt16(value ?? 0);
		public int Int => Convert.ToInt32(value ?? 0);
		public uint Uint => Convert.ToUInt32(value ?? 0);
		public int Long => Convert.ToInt32(value ?? 0);
		public uint Ulong => Convert.ToUInt32(value ?? 0);
		public float Float => Convert.ToSingle(value ?? 0);
		public double Double => Convert.ToDouble(value ?? 0);
		public string String => value?.ToString() ?? "";
		public EntityColor Color => value is EntityColor color ? color : default(EntityColor);

		/// <summary>The number of elements of an array value; a single value has none.</summary>
		public int ElemCount()
		{
			return value is Array array ? array.Length : 0;
		}

		public override string ToString()
		{
			return String;
		}
	}
}
