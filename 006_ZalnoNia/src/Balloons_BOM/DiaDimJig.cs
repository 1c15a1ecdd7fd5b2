using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Balloons_BOM
{
    /// <summary>
    /// Drags a diameter dimension of a circle: the diameter turns toward the dragged point, where the
    /// text sits.
    /// </summary>
    public class DiaDimJig : PointJig
    {
        private readonly Circle circle;

        public DiaDimJig(DiametricDimension dim, Circle circle) : base(dim, "\nSpecify dimension line location: ")
        {
            this.circle = circle;
            point = dim.ChordPoint;
        }

        protected override bool Update()
        {
            DiametricDimension dim = (DiametricDimension)Entity;
            Vector3d direction = (point - circle.Center).GetNormal() * circle.Radius;
            dim.ChordPoint = circle.Center + direction;
            dim.FarChordPoint = circle.Center - direction;
            dim.LeaderLength = point.DistanceTo(circle.Center) - circle.Radius;
            return true;
        }
    }
}
