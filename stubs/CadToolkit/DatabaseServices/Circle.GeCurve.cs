// Stands in for the toolkit's circle (Teigha.DatabaseServices.Circle): taking the shape of a geometric circle.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Circle
	{
		/// <summary>Only a full circular arc makes a circle; anything else is eWrongObjectType.</summary>
		public void SetFromGeCurve(Curve3d geCurve, Vector3d normal)
		{
			if (!(geCurve is CircularArc3d arc) || !arc.IsClosed())
				throw new Runtime.Exception("eWrongObjectType");
			Center = arc.Center;
			Normal = arc.Normal;
			Radius = arc.Radius;
		}
	}
}
