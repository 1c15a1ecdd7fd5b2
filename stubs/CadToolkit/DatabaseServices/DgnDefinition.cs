// Stands in for the toolkit's DGN underlay definition (Teigha.DatabaseServices.DgnDefinition): the file and the model of it shown.
using System;

namespace Teigha.DatabaseServices
{
	public class DgnDefinition : UnderlayDefinition
	{
		public DgnDefinition() : base(IntPtr.Zero, true)
		{
		}

		public string ItemName { get; set; } = "";
	}
}
