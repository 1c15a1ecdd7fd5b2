// Stands in for the toolkit's reference of a point to geometry (Teigha.DatabaseServices.PointRef).
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public abstract class PointRef : DisposableWrapper
	{
		protected PointRef() : base(IntPtr.Zero, true)
		{
		}
	}
}
