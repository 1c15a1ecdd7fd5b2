// Stands in for the drawing toolkit's boundary shell (Teigha.BoundaryRepresentation.Shell).
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace Teigha.BoundaryRepresentation
{
	public class Shell : BrepEntity
	{
		public Shell(FullSubentityPath subentityPath) : base(subentityPath)
		{
		}

		public ShellType ShellType => ShellType.Unclassified;
		public Complex Complex => null;
		public IEnumerable<Face> Faces => new Face[0];
	}
}
