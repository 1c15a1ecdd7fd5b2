// Stands in for the drawing toolkit's 2D curve list (Teigha.Geometry.Curve2dCollection).
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	public class Curve2dCollection : Collection<Curve2d>
	{
	}
}
