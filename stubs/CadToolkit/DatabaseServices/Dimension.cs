// Stands in for the toolkit's dimension (Teigha.DatabaseServices.Dimension): what every kind of dimension shares.
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>A dimension measures its own points (Measurement); its text is the measurement unless DimensionText says otherwise.</summary>
	public abstract class Dimension : Entity
	{
		protected internal Dimension() : base(IntPtr.Zero, true)
		{
			DimensionText = "";
		}

		public ObjectId DimensionStyle { get; set; }
		public string DimensionText { get; set; }
		public double HorizontalRotation { get; set; }
		public abstract double Measurement { get; }
	}
}
