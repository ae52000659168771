/*
 * Wraps GetContourChamfers so callers get null rather than an empty list when there are no
 * contours or no chamfer groups come back.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        private static List<List<Tuple<PartChamfer, Point3D, Point3D>>> FindContourChamfers(List<CamContour> contours, Profile profile, Niveau level, bool flag)
        {
            if (contours.Count > 0)
            {
                // The fourth argument is fixed to false here, while flag is passed on unchanged.
                List<List<Tuple<PartChamfer, Point3D, Point3D>>> list = GetContourChamfers(contours, profile, level, false, flag);
                if (list != null && list.Count > 0)
                {
                    return list;
                }
            }
            // Reached for an empty contour list, a null result or an empty result.
            return null;
        }
    }
}
