// Stands in for the toolkit's DXF filer (Teigha.DatabaseServices.DxfFiler): what an object writes its DXF data to, or reads it from.
using System;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>A filer the caller writes; an object's DxfOut writes its values to it (see DBObject.Dxf.cs).</summary>
	public abstract class DxfFiler : RXObject
	{
		protected DxfFiler() : base(IntPtr.Zero, true)
		{
		}

		public abstract void WriteName(DxfCode opCode, string value);
		public abstract bool AtSubclassData(string value);
		public abstract void WriteVector2d(DxfCode opCode, Vector2d value, int precision);
		public abstract void WriteVector3d(DxfCode opCode, Vector3d value, int precision);
		public abstract void WriteString(DxfCode opCode, string value);
		public abstract void WriteResultBuffer(ResultBuffer buffer);
		public abstract void WriteObjectId(DxfCode opCode, ObjectId value);
		public abstract void WriteXDataStart();
		public abstract void WriteUInt16(DxfCode opCode, ushort value);
		public abstract void WriteUInt32(DxfCode opCode, uint value);
		public abstract void WriteUInt64(DxfCode opCode, ulong value);
		public abstract void WriteScale3d(DxfCode opCode, Scale3d value, int precision);
		public abstract void PushBackItem();
		public abstract void SetError(string format, string[] values);
		public abstract void SetError(ErrorStatus value, string format, string[] values);
		public abstract void ResetFilerStatus();
		public abstract void HaltAtClassBoundaries(bool value);
		public abstract int RewindFiler();
		public abstract void WritePoint2d(DxfCode opCode, Point2d value, int precision);
		public abstract void WritePoint3d(DxfCode opCode, Point3d value, int precision);
		public abstract void WriteEmbeddedObjectStart();
		public abstract void WriteByte(DxfCode opCode, byte value);
		public abstract void WriteInt16(DxfCode opCode, short value);
		public abstract void WriteInt32(DxfCode opCode, int value);
		public abstract void WriteInt64(DxfCode opCode, long value);
		public abstract void WriteBytes(DxfCode opCode, byte[] value);
		public abstract ResultBuffer ReadResultBuffer();
		public abstract void WriteDouble(DxfCode opCode, double value, int precision);
		public abstract void WriteHandle(DxfCode opCode, Handle value);
		public abstract void WriteBoolean(DxfCode opCode, bool value);
		public abstract ErrorStatus FilerStatus { get; set; }
		public abstract int Precision { get; set; }
		public abstract bool AtEndOfFile { get; }
		public abstract bool AtExtendedData { get; }
		public abstract bool AtEndOfObject { get; }
		public abstract long Position { get; }
		public abstract FilerType FilerType { get; }
		public abstract ObjectId ReadObjectId();
		public abstract double ReadAngle();
		public abstract bool ReadBoolean();
		public abstract byte ReadByte();
		public abstract void ReadBytes(byte[] value);
		public abstract double ReadDouble();
		public abstract Handle ReadHandle();
		public abstract short ReadInt16();
		public abstract int ReadInt32();
		public abstract long ReadInt64();
		public abstract Point2d ReadPoint2d();
		public abstract Point3d ReadPoint3d();
		public abstract Scale3d ReadScale3d();
		public abstract string ReadString();
		public abstract ushort ReadUInt16();
		public abstract uint ReadUInt32();
		public abstract ulong ReadUInt64();
		public abstract Vector2d ReadVector2d();
		public abstract Vector3d ReadVector3d();
		public abstract void Seek(long offset, int method);
		public abstract void WriteAngle(DxfCode opCode, double value, int precision);
	}
}
