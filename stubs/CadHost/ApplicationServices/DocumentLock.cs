// Stands in for the CAD application's document lock (IntelliCAD.ApplicationServices.DocumentLock): the console host runs one command at a time, so there is nothing to hold.
using System;

namespace IntelliCAD.ApplicationServices
{
	public class DocumentLock : IDisposable
	{
		internal DocumentLock()
		{
		}

		public void Dispose()
		{
		}
	}
}
