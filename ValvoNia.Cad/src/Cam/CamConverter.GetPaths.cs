/*
 * Two overloads turn CAM contours into Path3D objects: each asks GetCriInterractionProfile for
 * curve groups against the current profile, then builds one path per non-empty group and calls
 * IsTrigo on it before adding it. The first overload is fixed to the AME level, while the second
 * takes the level and treats single-curve groups as open paths.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {

        /// <summary>
        /// contour must not be null, since Count is read on it; an empty contour list returns an
        /// empty list without querying the profile.
        /// </summary>
        private static List<Path3D> GetPaths(List<CamContour> contour, Profile currentPf, bool view3D, bool isIndependant = false)
        {
            var path = default(Path3D);
            var basePaths = new List<Path3D>();
            if (contour.Count > 0)
            {
                var cryInt = GetCriInterractionProfile(contour, currentPf, Niveau.AME, true, view3D);
                if (cryInt != null && cryInt.Count > 0)
                {
                    foreach (var cry in cryInt)
                    {
                        if (cry.Count > 0)
                        {
                            // Without isIndependant the curves go through the constructor;
                            // otherwise they are assigned directly and then UpdateCurves(false) is
                            // called.
                            if (!isIndependant)
                            {
                                 path = new Path3D(cry, false);
                            }
                            else
                            {
                                path = new Path3D();
                                path.Curves = cry;
                                path.UpdateCurves(false);
                            }
                            path.IsTrigo();
                            basePaths.Add(path);
                        }
                    }
                }
            }
            // The result is never null; groups with no curves are dropped.
            return basePaths;
        }


        /// <summary>
        /// Unlike the first overload, the interaction level comes from niv, and a one-curve group
        /// always takes the manual branch.
        /// </summary>
        private static List<Path3D> GetPaths(List<CamContour> contour, Profile currentPf, Niveau niv, bool view3D, bool isIndependant = false)
        {
            var bases = new List<Path3D>();
            if (contour.Count > 0)
            {
                var ppc = GetCriInterractionProfile(contour, currentPf, niv, true, view3D);
                if(ppc != null && ppc.Count > 0)
                {
                    foreach(var p in ppc)
                    {
                        if (p.Count > 0)
                        {
                            Path3D result = null;
                            // For example, with isIndependant false, a group of three curves uses
                            // the constructor, but a group of one curve falls to the else branch
                            // and becomes an open path.
                            if (!isIndependant && p.Count > 1)
                            {
                                result = new Path3D(p,false);
                            }
                            else
                            {
                                result = new Path3D();
                                result.Curves = p;
                                // For independent groups of two or more curves, IsOpened is set to
                                // false here.
                                result.IsOpened = p.Count == 1;
                                result.UpdateCurves(false);
                            }
                            result.IsTrigo();
                            bases.Add(result);
                        }
                    }
                }
            }
            return bases;
        }

    }
}
