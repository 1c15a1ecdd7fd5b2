// Stands in for the drawing toolkit's file stream (Teigha.Runtime.FileStreamBuf): a file opened for reading or writing.
using System;
using System.IO;

namespace Teigha.Runtime
{
	public enum FileShareMode
	{
		DenyWrite,
		DenyRead,
		DenyNo,
		DenyNone = DenyNo
	}

	public enum FileCreationDisposition
	{
		CreateNew,
		CreateAlways,
		OpenExisting,
		OpenAlways,
		TruncateExisting
	}

	/// <summary>The toolkit's stream over a file, as the system opens it.</summary>
	public class FileStreamBuf : DisposableWrapper
	{
		readonly FileStream stream;

		public FileStreamBuf(string fileName) : this(fileName, true, FileShareMode.DenyWrite, FileCreationDisposition.OpenExisting)
		{
		}

		public FileStreamBuf(string fileName, bool read, FileShareMode shareMode, FileCreationDisposition creationDisposition) : base(IntPtr.Zero, true)
		{
			FileMode mode = creationDisposition == FileCreationDisposition.CreateNew ? FileMode.CreateNew : creationDisposition == FileCreationDisposition.CreateAlways ? FileMode.Create :
				creationDisposition == FileCreationDisposition.OpenAlways ? FileMode.OpenOrCreate : creationDisposition == FileCreationDisposition.TruncateExisting ? FileMode.Truncate : FileMode.Open;
			FileShare share = shareMode == FileShareMode.DenyNo ? FileShare.ReadWrite : shareMode == FileShareMode.DenyWrite ? FileShare.Read : shareMode == FileShareMode.DenyRead ? FileShare.Write : FileShare.None;
			stream = new FileStream(fileName, mode, read ? FileAccess.Read : FileAccess.ReadWrite, share);
		}

		public string FileName => stream.Name;

		protected override void Dispose(bool disposing)
		{
			stream.Dispose();
		}
	}
}
