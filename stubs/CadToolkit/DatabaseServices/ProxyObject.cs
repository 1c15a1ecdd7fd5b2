// Stands in for the toolkit's proxy object (Teigha.DatabaseServices.ProxyObject).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>An object of a class whose application is not loaded, kept as read; the stand-in keeps no proxy data, so it refers to nothing.</summary>
	public class ProxyObject : DBObject
	{
		public ProxyObject() : base(IntPtr.Zero, true)
		{
		}

		public string ApplicationDescription { get; set; } = "";
		public string OriginalClassName { get; set; } = "";
		public string OriginalDxfName { get; set; } = "";
		public int ProxyFlags { get; set; }

		public DBObjectReference[] GetReferences()
		{
			return new DBObjectReference[0];
		}
	}
}
