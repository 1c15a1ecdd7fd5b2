// Stands in for the toolkit's point list (Teigha.Geometry.Point3dCollection).
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	public class Point3dCollection : Collection<Point3d>
	{
	}
}
