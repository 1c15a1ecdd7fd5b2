// Stands in for the drawing toolkit's page parameters (Teigha.GraphicsSystem.PageParams): a wrapper over a 48-byte native page record.
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsSystem
{
	public partial class PageParams : DisposableWrapper
	{
		public PageParams() : this(NativeBlock.Allocate(48), true)
		{
		}

		protected internal PageParams(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
		{
		}

		internal unsafe OdGsPageParams* GetImpObj()
		{
			OdGsPageParams* p = (OdGsPageParams*)UnmanagedObject.ToPointer();
			GC.KeepAlive(this);
			return p;
		}
	}
}
