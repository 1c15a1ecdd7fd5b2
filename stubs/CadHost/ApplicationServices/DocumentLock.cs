// Stands in for the CAD application's document lock (IntelliCAD.ApplicationServices.DocumentLock).
using System;

namespace IntelliCAD.ApplicationServices
{
	/// <summary>The console host runs one command at a time, so no one else can reach the document: the lock has nothing to hold.</summary>
	public sealed class DocumentLock : IDisposable
	{
		internal DocumentLock()
		{
		}

		public void Dispose()
		{
		}
	}
}
