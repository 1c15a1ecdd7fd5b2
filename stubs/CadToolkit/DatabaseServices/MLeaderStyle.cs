// Stands in for the toolkit's multileader style (Teigha.DatabaseServices.MLeaderStyle).
using System;

namespace Teigha.DatabaseServices
{
	public class MLeaderStyle : DBObject
	{
		public MLeaderStyle() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; }
		public double Scale { get; set; } = 1;
	}
}
