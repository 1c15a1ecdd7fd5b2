// Stands in for the toolkit's 3D solid (Teigha.DatabaseServices.Solid3d).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>A solid. Solid modelling is not rebuilt in the stand-in: a solid has no body, and its area and mass properties are 0.</summary>
	public class Solid3d : Entity
	{
		public Solid3d() : base(IntPtr.Zero, true)
		{
		}

		public bool RecordHistory { get; set; }
		public bool ShowHistory { get; set; }
		public bool IsNull => true;
		public int NumChanges => 0;
		public double Area => 0;
		public Solid3dMassProperties MassProperties => new Solid3dMassProperties();
	}
}
