using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Balloons_BOM
{
    /// <summary>
    /// Drags a radius dimension of an arc or circle: the chord point goes round the curve toward the
    /// dragged point, where the text sits.
    /// </summary>
    public class RadDimJig : PointJig
    {
        private readonly Point3d center;
        private readonly double radius;

        public RadDimJig(RadialDimension dim, Arc arc) : this(dim, arc.Center, arc.Radius)
        {
        }

        public RadDimJig(RadialDimension dim, Circle circle) : this(dim, circle.Center, circle.Radius)
        {
        }

        private RadDimJig(RadialDimension dim, Point3d center, double radius) : base(dim, "\nSpecify dimension line location: ")
        {
            this.center = center;
            this.radius = radius;
            point = dim.ChordPoint;
        }

        protected override bool Update()
        {
            RadialDimension dim = (RadialDimension)Entity;
            Vector3d direction = (point - center).GetNormal();
            dim.ChordPoint = center + direction * radius;
            dim.LeaderLength = point.DistanceTo(center) - radius;
            return true;
        }
    }
}
