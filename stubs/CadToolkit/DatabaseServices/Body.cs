// Stands in for the toolkit's body entity (Teigha.DatabaseServices.Body).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>A modelled body, which the stand-in does not rebuild: it is always empty.</summary>
	public class Body : Entity
	{
		public Body() : base(IntPtr.Zero, true)
		{
		}

		public bool IsNull => true;
		public int NumChanges => 0;
	}
}
