using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Balloons_BOM
{
    /// <summary>
    /// Drags a balloon: its leader runs from the fixed start point toward the cursor, where the balloon's
    /// block sits. The leader shows from the first sample on.
    /// </summary>
    public class DirectionalLeaderJig : PointJig
    {
        private readonly Point3d start;
        private int lineIndex = -1;

        public DirectionalLeaderJig(Point3d start, MLeader ld) : base(ld, "\nSpecify balloon location: ")
        {
            this.start = start;
            point = start;
        }

        protected override bool Update()
        {
            MLeader ml = (MLeader)Entity;
            if (lineIndex < 0)
            {
                lineIndex = ml.AddLeaderLine(start);
                ml.AddLastVertex(lineIndex, point);
            }
            else
                ml.SetLastVertex(lineIndex, point);
            ml.BlockPosition = point;
            ml.Visible = true;
            return true;
        }
    }
}
