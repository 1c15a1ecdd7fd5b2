// Stands in for the toolkit's list of unsigned integers (Teigha.Geometry.UInt32Collection).
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	public class UInt32Collection : Collection<uint>
	{
	}
}
