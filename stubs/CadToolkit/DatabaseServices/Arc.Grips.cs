// Stands in for the toolkit's arc (Teigha.DatabaseServices.Arc): its grips.
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Arc
	{
		/// <summary>The centre, the ends and the middle of the arc.</summary>
		internal override IEnumerable<Point3d> GripPoints => new[] { Center, StartPoint, GetPointAtParameter((StartParam + EndParam) / 2), EndPoint };
	}
}
