/*
 * Holds contour points and reports whether any of them lies strictly closer than a precision
 * distance to a given point, comparing 3D positions only.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam
{
    public class CamContourPath : List<CamContour>
    {

        public bool ContainsWithoutChamferAttribute(CamContour obj, double precision = 0.01)
        {
            foreach (var item in this)
            {
                // A distance exactly equal to precision is not a match, and an empty path always
                // returns false.
                if (obj.ToPoint3D().DistanceTo(item.ToPoint3D()) < precision)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
