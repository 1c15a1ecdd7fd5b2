// Stands in for the drawing toolkit's boundary complex (Teigha.BoundaryRepresentation.Complex).
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace Teigha.BoundaryRepresentation
{
	public class Complex : BrepEntity
	{
		public Complex(FullSubentityPath subentityPath) : base(subentityPath)
		{
		}

		public IEnumerable<Shell> Shells => new Shell[0];
	}
}
