// Stands in for the toolkit's list of drawing interface polylines (Teigha.GraphicsInterface.PolylineCollection).
using System.Collections.ObjectModel;

namespace Teigha.GraphicsInterface
{
	public class PolylineCollection : Collection<Polyline>
	{
	}
}
