// Stands in for the toolkit's list of transparencies (Teigha.Colors.TransparencyCollection).
using System.Collections.ObjectModel;

namespace Teigha.Colors
{
	public class TransparencyCollection : Collection<Transparency>
	{
	}
}
