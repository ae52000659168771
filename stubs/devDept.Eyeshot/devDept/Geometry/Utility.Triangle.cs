// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
// The piece of the partial class Utility that tests a point against a triangle.
namespace devDept.Geometry
{
    public static partial class Utility
    {
        /// <summary>True when the point (x, y) lies inside the triangle or on its edges.</summary>
        public static bool PointInTriangle(double x, double y, double x1, double y1, double x2, double y2, double x3, double y3)
        {
            double d1 = (x - x2) * (y1 - y2) - (x1 - x2) * (y - y2);
            double d2 = (x - x3) * (y2 - y3) - (x2 - x3) * (y - y3);
            double d3 = (x - x1) * (y3 - y1) - (x3 - x1) * (y - y1);
            bool hasNegative = d1 < 0 || d2 < 0 || d3 < 0;
            bool hasPositive = d1 > 0 || d2 > 0 || d3 > 0;
            return !(hasNegative && hasPositive);
        }
    }
}
