// Stands in for the drawing toolkit's face of a polyface mesh (Teigha.DatabaseServices.FaceRecord): up to four vertex numbers.
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>A face by the numbers (from 1) of its vertices in the mesh; 0 for a missing fourth.</summary>
	public partial class FaceRecord : Entity
	{
		public FaceRecord() : base(IntPtr.Zero, true)
		{
		}

		public FaceRecord(short vertex0, short vertex1, short vertex2, short vertex3) : this()
		{
			Vertex0 = vertex0;
			Vertex1 = vertex1;
			Vertex2 = vertex2;
			Vertex3 = vertex3;
		}

		[Saved]
		internal short Vertex0 { get; set; }
		[Saved]
		internal short Vertex1 { get; set; }
		[Saved]
		internal short Vertex2 { get; set; }
		[Saved]
		internal short Vertex3 { get; set; }
	}
}
