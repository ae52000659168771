/*
 * Converts DSTV entity data into 3D part geometry. It maps a DSTV face code to a PartPlane, places
 * face-local DSTV coordinates on that face of the profile, and reports the material depth behind a
 * face. It also builds a Path3D of segments and arcs from a point list. GetPoint3D, GetPointDepth,
 * GetPath and GetPlaneNormal all branch on the plane, so callers resolve it with GetPartPlane
 * first; each falls back to a default for PartPlane.Unknown. All methods are static and keep no
 * state between calls.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Dstv.Entity;
using System;
using System.Collections.Generic;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Dstv.Graphics
{
    internal static class DstvHelper
    {
        private const int RoundDecimals = 3;

        /// <summary>
        /// Maps a DSTV face code to the matching PartPlane, carrying the caller's previous plane
        /// forward when the code gives none.
        /// </summary>
        internal static PartPlane GetPartPlane(DstvNiv view, PartPlane previousPlane)
        {
            switch (view)
            {
                case DstvNiv.TOP_FLANGE:
                    return PartPlane.TopFlange;
                case DstvNiv.BOTTOM_FLANGE:
                    return PartPlane.BottomFlange;
                case DstvNiv.WEB:
                    return PartPlane.FrontWeb;
                case DstvNiv.BACK_WEB:
                    return PartPlane.BackWeb;
                // UNKNOW keeps the previous plane, so a run of entries without a face code stays
                // on the last known face.
                case DstvNiv.UNKNOW:
                    return previousPlane;
            }

            // Any value not listed above gives Unknown, which the other helpers treat as their
            // fallback case.
            return PartPlane.Unknown;
        }


        /// <summary>
        /// Places a face-local DSTV point in part coordinates. X is always dstvX. On web planes
        /// dstvY becomes Y and Z is the face's offset; on flange planes dstvY becomes Z and Y is
        /// the offset.
        /// </summary>
        internal static Geometry.Geometry3D.Point3D GetPoint3D(StEntity prf,
            PartPlane plane, double dstvX, double dstvY)
        {
            // For PartPlane.Unknown no case matches, so only X is set and Y and Z keep the values
            // taken from Origin.
            Geometry.Geometry3D.Point3D p = Geometry.Geometry3D.Point3D.Origin;
            p.X = dstvX;
            // PRF_B is resolved before the plane switch: any plane except BackWeb sits at Z =
            // Web_thick, and BackWeb sits at Z = 0.
            if (prf.Code_prf == DstvProfil.PRF_B)
            {
                p.Y = dstvY;
                p.Z = prf.Web_thick;
                if (plane == PartPlane.BackWeb)
                {
                    p.Z = 0.0;
                }
                return p;
            }
            switch (plane)
            {
                case PartPlane.FrontWeb:
                    p.Y = dstvY;
                    if (prf.Code_prf == DstvProfil.PRF_I)
                    {
                        // The front web sits half a web thickness past the flange centre, e.g.
                        // Flange_width 200 and Web_thick 10 give Z = 100 + 5 = 105.
                        p.Z = prf.Flange_width / 2.0 + prf.Web_thick / 2.0;
                    }
                    else if (prf.Code_prf == DstvProfil.PRF_RO || prf.Code_prf == DstvProfil.PRF_RU)
                    {
                        p.Z = prf.Profil_height;
                    }
                    else if (prf.Code_prf == DstvProfil.PRF_M ||
                        prf.Code_prf == DstvProfil.PRF_SO ||
                        prf.Code_prf == DstvProfil.PRF_C)
                    {
                        p.Z = prf.Flange_width;
                    }
                    else if (prf.Code_prf == DstvProfil.PRF_T)
                    {
                        p.Z = prf.Flange_thick;
                    }
                    else
                    {
                        p.Z = prf.Web_thick;
                    }
                    break;
                case PartPlane.BackWeb:
                    p.Y = dstvY;
                    if (prf.Code_prf == DstvProfil.PRF_I)
                    {
                        // With the same sizes the back web lands at Z = 100 - 5 = 95, so the two
                        // web faces are exactly Web_thick apart.
                        p.Z = prf.Flange_width / 2.0 - prf.Web_thick / 2.0;
                    }
                    else
                    {
                        p.Z = 0.0;
                    }
                    break;
                case PartPlane.TopFlange:
                    // On flanges the DSTV Y coordinate runs across the flange width, so it goes
                    // into Z while the flange height goes into Y.
                    p.Z = dstvY;
                    if (prf.Code_prf == DstvProfil.PRF_T)
                    {
                        // For PRF_T the top and bottom flange offsets both use Web_thick.
                        p.Y = prf.Profil_height / 2.0 + prf.Web_thick / 2.0;
                    }
                    else if (prf.Code_prf == DstvProfil.PRF_L)
                    {
                        // For PRF_L the top flange offset is Flange_thick rather than the full
                        // profile height.
                        p.Y = prf.Flange_thick;
                    }
                    else
                    {
                        p.Y = prf.Profil_height;
                    }
                    break;
                case PartPlane.BottomFlange:
                    {
                        p.Z = dstvY;
                        if (prf.Code_prf == DstvProfil.PRF_T)
                        {
                            p.Y = prf.Profil_height / 2.0 - prf.Web_thick / 2.0;
                        }
                        else
                        {
                            p.Y = 0.0;
                        }
                        break;
                    }
            }
            return p;
        }

        /// <summary>
        /// Returns the depth of material behind a face, chosen by profile code: the profile height
        /// for PRF_RU and PRF_RO on every face, otherwise a thickness or width.
        /// </summary>
        internal static double GetPointDepth(StEntity prf, PartPlane plane)
        {
            switch (plane)
            {
                case PartPlane.BackWeb:
                case PartPlane.FrontWeb:
                {
                    if (prf.Code_prf == DstvProfil.PRF_RU || prf.Code_prf == DstvProfil.PRF_RO)
                    {
                        return prf.Profil_height;
                    }
                    else if (prf.Code_prf == DstvProfil.PRF_SO)
                    {
                        return prf.Flange_width;
                    }
                    else if (prf.Code_prf == DstvProfil.PRF_T)
                    {
                        return prf.Flange_thick;
                    }
                    else
                    {
                        return prf.Web_thick;
                    }
                }
                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                {
                    if (prf.Code_prf == DstvProfil.PRF_RU || prf.Code_prf == DstvProfil.PRF_RO)
                    {
                        return prf.Profil_height;
                    }
                    else if (prf.Code_prf == DstvProfil.PRF_C)
                    {
                        return prf.Web_thick;
                    }
                    else if (prf.Code_prf == DstvProfil.PRF_SO)
                    {
                        return prf.Profil_height;
                    }
                    else if (prf.Code_prf == DstvProfil.PRF_T)
                    {
                        return prf.Web_thick;
                    }
                    else
                    {
                        return prf.Flange_thick;
                    }
                }
            }
            // PartPlane.Unknown matches no case and gets a depth of zero.
            return 0;
        }

        /// <summary>
        /// Builds a chamfer from two width/height pairs, or returns null when there is none.
        /// </summary>
        internal static DstvChamferPoint GetChamfer(double w1, double y1, double w2, double y2)
        {
            // Only the widths decide whether a chamfer exists, e.g. w1 = 0 and w2 = 5 still builds
            // one, while both widths zero gives null whatever the heights are.
            if (w1 != 0 || w2 != 0)
            {
                return new DstvChamferPoint(width1: w1, height1: y1, width2: w2, height2: y2);
            }
            return null;
        }

        /// <summary>
        /// Joins consecutive points into curves. A point's Radius describes the curve from that
        /// point to the next, so the last point's Radius is never read.
        /// </summary>
        internal static Geometry.Geometry3D.Path3D GetPath(List<DstvPoint> points, PartPlane plane,
            bool topFlangeClockwiseRadius)
        {
            Geometry.Geometry3D.Path3D result = new Geometry.Geometry3D.Path3D();

            // A null or empty list, or a single point, yields an empty path and skips
            // UpdateCurves.
            if (points != null && points.Count > 0)
            {
                DstvPoint item = null;
                DstvPoint smth = null;
                for (int i = 0; i < points.Count; i++)
                {
                    item = points[i];
                    // The first point only seeds smth, which holds the start point of each curve.
                    if (i == 0)
                    {
                        smth = item;
                        continue;
                    }
                    if (smth != null)
                    {
                        // A radius that rounds to zero gives a straight 3D segment between the
                        // rounded points.
                        if (Math.Round(smth.Radius, 3) == 0.0)
                        {
                            Geometry.Geometry3D.Point3D p0 = new Geometry.Geometry3D.Point3D(
                                Math.Round(smth.X, 3), Math.Round(smth.Y, 3), Math.Round(smth.Z, 3));
                            Geometry.Geometry3D.Point3D p1 = new Geometry.Geometry3D.Point3D(
                                Math.Round(item.X, 3), Math.Round(item.Y, 3), Math.Round(item.Z, 3));
                            Geometry.Geometry3D.Segment3D s1 = new Geometry.Geometry3D.Segment3D(p0, p1);
                            result.Curves.Add(s1);
                        }
                        else
                        {
                            // An arc is solved in 2D. Each plane keeps X and takes Y or Z as the
                            // second axis, negated on BackWeb and TopFlange.
                            Geometry.Geometry2D.Point2D p0 = null;
                            Geometry.Geometry2D.Point2D p1 = null;
                            switch (plane)
                            {
                                case PartPlane.FrontWeb:
                                    p0 = new Geometry.Geometry2D.Point2D(
                                            Math.Round(smth.X, 3), Math.Round(smth.Y, 3));
                                    p1 = new Geometry.Geometry2D.Point2D(
                                        Math.Round(item.X, 3), Math.Round(item.Y, 3));
                                    break;
                                case PartPlane.BackWeb:
                                    p0 = new Geometry.Geometry2D.Point2D(
                                            Math.Round(smth.X, 3), -Math.Round(smth.Y, 3));
                                    p1 = new Geometry.Geometry2D.Point2D(
                                        Math.Round(item.X, 3), -Math.Round(item.Y, 3));
                                    break;
                                case PartPlane.TopFlange:
                                    p0 = new Geometry.Geometry2D.Point2D(
                                            Math.Round(smth.X, 3), -Math.Round(smth.Z, 3));
                                    p1 = new Geometry.Geometry2D.Point2D(
                                        Math.Round(item.X, 3), -Math.Round(item.Z, 3));
                                    break;
                                case PartPlane.BottomFlange:
                                    p0 = new Geometry.Geometry2D.Point2D(
                                            Math.Round(smth.X, 3), Math.Round(smth.Z, 3));
                                    p1 = new Geometry.Geometry2D.Point2D(
                                        Math.Round(item.X, 3), Math.Round(item.Z, 3));
                                    break;
                            }

                            double radius = smth.Radius;

                            // No circle through both points can have a radius under half their
                            // distance, so a smaller radius is raised to half the chord, e.g.
                            // points (0,0) and (10,0) with radius 3 give a magnitude of 5.
                            // Utility.Sign receives the original radius as its second argument.
                            if (System.Math.Abs(radius) <
                                    (Geometry.Geometry2D.Point2D.Distance(p0, p1) / 2.0))
                            {                                
                                radius = Geometry.Utility.Sign(Geometry.Geometry2D.Point2D.Distance(p0, p1) / 2.0, radius);
                            }

                            // BackWeb and TopFlange are the planes whose 2D second axis was
                            // negated, and when the flag is set only these planes have the radius
                            // sign flipped.
                            if (topFlangeClockwiseRadius && (plane == PartPlane.BackWeb || plane == PartPlane.TopFlange))
                            {
                                radius *= -1.0;
                            }

                            Geometry.Geometry2D.Point2D center = Geometry.Geometry2D.Arc2D.GetCenter(p0, p1,
                                Math.Round(radius, 3));
                            // If GetCenter returns null, this pair adds no curve and the loop
                            // moves on.
                            if (center != null)
                            {
                                // This undoes the 2D mapping for each plane, restoring the negated
                                // axis. The coordinate normal to the face is taken from the end
                                // point.
                                Geometry.Geometry3D.Point3D cent = null;                                
                                switch (plane)
                                {
                                    case PartPlane.FrontWeb:
                                        {
                                            cent = new Geometry.Geometry3D.Point3D(center.X, center.Y, Math.Round(item.Z, 3));
                                            break;
                                        }
                                    case PartPlane.BackWeb:
                                        {
                                            cent = new Geometry.Geometry3D.Point3D(center.X, -center.Y, Math.Round(item.Z, 3));
                                            break;
                                        }
                                    case PartPlane.TopFlange:
                                        {
                                            cent = new Geometry.Geometry3D.Point3D(center.X, Math.Round(item.Y, 3), -center.Y);
                                            break;
                                        }
                                    case PartPlane.BottomFlange:
                                        {
                                            cent = new Geometry.Geometry3D.Point3D(center.X, Math.Round(item.Y, 3), center.Y);
                                            break;
                                        }
                                }

                                Geometry.Geometry2D.Vector2D vect0 = null;
                                Geometry.Geometry2D.Vector2D vect1 = null;

                                // A positive radius runs the arc from p0's angle to p1's; a
                                // negative one swaps the vectors so it runs from p1's angle to
                                // p0's.
                                if (Math.Round(radius, 3) > 0)
                                {
                                    vect0 = new Geometry.Geometry2D.Vector2D(p0 - center);
                                    vect1 = new Geometry.Geometry2D.Vector2D(p1 - center);
                                }
                                else
                                {
                                    vect0 = new Geometry.Geometry2D.Vector2D(p1 - center);
                                    vect1 = new Geometry.Geometry2D.Vector2D(p0 - center);
                                }
                                // calculate angles
                                double angle0 = Geometry.Geometry2D.Vector2D.SignedAngleBetween(
                                        Geometry.Geometry2D.Vector2D.AxisX, vect0);
                                double angle1 = Geometry.Geometry2D.Vector2D.SignedAngleBetween(
                                            Geometry.Geometry2D.Vector2D.AxisX, vect1);

                                // Arc3D gets the magnitude of the radius, with the direction
                                // already carried by the order of angle0 and angle1.
                                Geometry.Geometry3D.Arc3D arc1 = new Geometry.Geometry3D.Arc3D(
                                                                    Cam3D.Cam3DHelper.GetPlane(plane), cent,
                                    System.Math.Abs(Math.Round(radius, 3)), angle0, angle1);

                                result.Curves.Add(arc1);
                            }
                        }
                    }
                    // The end point becomes the start of the next curve whether or not a curve was
                    // added.
                    smth = item;
                }
            }
            // UpdateCurves is called only when at least one curve was added.
            if (result != null && result.Curves.Count > 0)
            {
                result.UpdateCurves();
            }
            return result;
        }

        /// <summary>
        /// Returns the outward axis for each face: ±Z for the two webs, ±Y for the two flanges.
        /// </summary>
        internal static Geometry.Geometry3D.Vector3D GetPlaneNormal(PartPlane plane)
        {
            switch (plane)
            {
                case PartPlane.FrontWeb:
                    return Geometry.Geometry3D.Vector3D.AxisZ;
                case PartPlane.BackWeb:
                    return Geometry.Geometry3D.Vector3D.NegativeAxisZ;
                case PartPlane.TopFlange:
                    return Geometry.Geometry3D.Vector3D.AxisY;
                case PartPlane.BottomFlange:
                    return Geometry.Geometry3D.Vector3D.NegativeAxisY;
            }
            // Unknown and any other value fall back to AxisZ, the same normal as FrontWeb.
            return Geometry.Geometry3D.Vector3D.AxisZ;
        }
    }
}
