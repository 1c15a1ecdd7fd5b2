// Stands in for the drawing toolkit's body entity (Teigha.DatabaseServices.Body): solid-modeller bodies and their ACIS (SAT) files.
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A modeller body. The ACIS file format belongs to the solid modeller, which the stand-in does
	/// not rebuild: writing bodies to it writes nothing, and reading finds no bodies.
	/// </summary>
	public class Body : Entity
	{
		public Body() : base(IntPtr.Zero, true)
		{
		}

		public bool IsNull => true;
		public int NumChanges => 0;

		public static void AcisOut(string fileName, DBObjectCollection entities)
		{
		}

		public static DBObjectCollection AcisIn(string fileName)
		{
			return new DBObjectCollection();
		}
	}
}
