/*
 * Drags an aligned dimension: PointJig's Sampler stores each new cursor point, and Update moves
 * the dimension line there.
 */
using Teigha.DatabaseServices;

namespace Balloons_BOM
{
    /// <summary>Drags an aligned dimension's line through the dragged point.</summary>
    public class AlignedDimJig : PointJig
    {
        public AlignedDimJig(AlignedDimension dim) : base(dim, "\nSpecify dimension line location: ")
        {
            // Starting from the current line point means a cursor that has not moved reports
            // NoChange.
            point = dim.DimLinePoint;
        }

        protected override bool Update()
        {
            ((AlignedDimension)Entity).DimLinePoint = point;
            return true;
        }
    }
}
