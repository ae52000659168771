/*
 * Checks whether a 2D point lies on a line segment, within a tolerance, by testing its distance
 * from the segment's line and then its range on each axis.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CAnalyse
    {
        private bool TestSegment(double x1, double y1, double x2, double y2, double x, double y,
      double precision)
        {
            Vector3D vector3D = new Vector3D(x - x1, y - y1, 0.0);
            Vector3D vector3D2 = new Vector3D(x2 - x1, y2 - y1, 0.0);
            // Cross-product length divided by segment length gives the point's perpendicular
            // distance from the infinite line.
            if (Vector3D.Cross(vector3D2, vector3D).Length / vector3D2.Length < precision)
            {
                bool inX;
                if (x1 > x2)
                    inX = x <= x1 + precision && x >= x2 - precision;
                else
                    inX = x >= x1 - precision && x <= x2 + precision;
                bool inY;
                if (y1 > y2)
                    inY = y <= y1 + precision && y >= y2 - precision;
                else
                    inY = y >= y1 - precision && y <= y2 + precision;
                // The axis ranges, widened by precision, reject points on the line beyond the
                // endpoints: for segment (0,0)-(10,0), point (12,0) has distance 0 but fails inX.
                return inX & inY;
            }
            else
                return false;
        }
    }
}
