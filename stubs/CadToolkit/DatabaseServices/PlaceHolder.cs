// Stands in for the drawing toolkit's placeholder object (Teigha.DatabaseServices.PlaceHolder): an object with no data.
using System;

namespace Teigha.DatabaseServices
{
	public class PlaceHolder : DBObject
	{
		public PlaceHolder() : base(IntPtr.Zero, true)
		{
		}
	}
}
