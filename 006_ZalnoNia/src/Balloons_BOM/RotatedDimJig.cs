using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Balloons_BOM
{
    /// <summary>
    /// Drags a linear dimension between two points of the UCS: dragged above or below the points it measures along
    /// the UCS X axis, dragged beside them along the UCS Y axis; the dimension line goes through the
    /// dragged point.
    /// </summary>
    public class RotatedDimJig : PointJig
    {
        private readonly Point3d pt1;
        private readonly Point3d pt2;
        private readonly Matrix3d ucs2wcs;

        public RotatedDimJig(RotatedDimension dim, Point3d pt1, Point3d pt2, Matrix3d ucs2wcs)
            : base(dim, "\nSpecify dimension line location: ")
        {
            this.pt1 = pt1.TransformBy(ucs2wcs);
            this.pt2 = pt2.TransformBy(ucs2wcs);
            this.ucs2wcs = ucs2wcs;
            point = dim.DimLinePoint;
        }

        protected override bool Update()
        {
            RotatedDimension dim = (RotatedDimension)Entity;
            Point3d origin = Point3d.Origin.TransformBy(ucs2wcs);
            Vector3d xAxis = new Vector3d(1, 0, 0).TransformBy(ucs2wcs), yAxis = new Vector3d(0, 1, 0).TransformBy(ucs2wcs);
            double x1 = (pt1 - origin).DotProduct(xAxis), x2 = (pt2 - origin).DotProduct(xAxis), x = (point - origin).DotProduct(xAxis);
            double y1 = (pt1 - origin).DotProduct(yAxis), y2 = (pt2 - origin).DotProduct(yAxis), y = (point - origin).DotProduct(yAxis);
            double xAngle = Math.Atan2(xAxis.Y, xAxis.X);
            if (y < Math.Min(y1, y2) || y > Math.Max(y1, y2))
                dim.Rotation = xAngle;
            else if (x < Math.Min(x1, x2) || x > Math.Max(x1, x2))
                dim.Rotation = xAngle + Math.PI / 2;
            dim.DimLinePoint = point;
            return true;
        }
    }
}
