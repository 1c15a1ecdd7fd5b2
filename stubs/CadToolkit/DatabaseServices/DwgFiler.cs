// Stands in for the toolkit's binary filer (Teigha.DatabaseServices.DwgFiler): what an object writes and reads its data through; a filer is the caller's own.
using System;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public abstract class DwgFiler : RXObject
	{
		protected DwgFiler() : base(IntPtr.Zero, true)
		{
		}

		/// <summary>The version written: the stand-in's current one.</summary>
		public virtual FullDwgVersion DwgVersion => new FullDwgVersion(Teigha.DatabaseServices.DwgVersion.Current);

		public abstract nint ReadAddress();
		public abstract byte[] ReadBinaryChunk();
		public abstract bool ReadBoolean();
		public abstract byte ReadByte();
		public abstract void ReadBytes(byte[] value);
		public abstract double ReadDouble();
		public abstract Handle ReadHandle();
		public abstract ObjectId ReadHardOwnershipId();
		public abstract ObjectId ReadHardPointerId();
		public abstract short ReadInt16();
		public abstract int ReadInt32();
		public abstract long ReadInt64();
		public abstract Point2d ReadPoint2d();
		public abstract Point3d ReadPoint3d();
		public abstract Scale3d ReadScale3d();
		public abstract ObjectId ReadSoftOwnershipId();
		public abstract ObjectId ReadSoftPointerId();
		public abstract string ReadString();
		public abstract ushort ReadUInt16();
		public abstract uint ReadUInt32();
		public abstract ulong ReadUInt64();
		public abstract Vector2d ReadVector2d();
		public abstract Vector3d ReadVector3d();
		public abstract void ResetFilerStatus();
		public abstract void Seek(long offset, int method);
		public abstract void WriteAddress(nint value);
		public abstract void WriteBinaryChunk(byte[] chunk);
		public abstract void WriteBoolean(bool value);
		public abstract void WriteByte(byte value);
		public abstract void WriteBytes(byte[] value);
		public abstract void WriteDouble(double value);
		public abstract void WriteHandle(Handle value);
		public abstract void WriteHardOwnershipId(ObjectId value);
		public abstract void WriteHardPointerId(ObjectId value);
		public abstract void WriteInt16(short value);
		public abstract void WriteInt32(int value);
		public abstract void WriteInt64(long value);
		public abstract void WritePoint2d(Point2d value);
		public abstract void WritePoint3d(Point3d value);
		public abstract void WriteScale3d(Scale3d value);
		public abstract void WriteSoftOwnershipId(ObjectId value);
		public abstract void WriteSoftPointerId(ObjectId value);
		public abstract void WriteString(string value);
		public abstract void WriteUInt16(ushort value);
		public abstract void WriteUInt32(uint value);
		public abstract void WriteUInt64(ulong value);
		public abstract void WriteVector2d(Vector2d value);
		public abstract void WriteVector3d(Vector3d value);
		public abstract ErrorStatus FilerStatus { get; set; }
		public abstract FilerType FilerType { get; }
		public abstract long Position { get; }
	}
}
