using Teigha.DatabaseServices;

namespace Balloons_BOM
{
    /// <summary>Drags an arc length dimension's arc through the dragged point.</summary>
    public class ArcDimJig : PointJig
    {
        public ArcDimJig(ArcDimension dim) : base(dim, "\nSpecify arc length dimension location: ")
        {
            point = dim.ArcPoint;
        }

        protected override bool Update()
        {
            ((ArcDimension)Entity).ArcPoint = point;
            return true;
        }
    }
}
