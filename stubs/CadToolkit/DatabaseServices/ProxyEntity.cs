// Stands in for the toolkit's proxy entity (Teigha.DatabaseServices.ProxyEntity).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>An entity of a class whose application is not loaded, kept as read.</summary>
	public partial class ProxyEntity : Entity
	{
		public ProxyEntity() : base(IntPtr.Zero, true)
		{
		}

		public string ApplicationDescription { get; set; } = "";
		public string OriginalClassName { get; set; } = "";
		public string OriginalDxfName { get; set; } = "";
		public int ProxyFlags { get; set; }
		public int GraphicsMetafileType { get; set; }
	}
}
