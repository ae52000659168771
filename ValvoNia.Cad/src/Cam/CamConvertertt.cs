/*
 * Turns CAM contour lists into chamfer lists or into 3D curve paths. The two OrNull helpers wrap
 * GetContourChamfers and return null instead of an empty result. GetCriInterractionProfile clones
 * the incoming contours and walks them in order, grouping the ones on the requested level into
 * runs. Each run becomes a list of Arc3D or Segment3D pieces whose points go through
 * Cam3DHelper.GetCam3DPoint on the plane from CamHelper.GetPlane. State carried across iterations
 * (current run, previous contour, run end index and a skip flag) ties each contour's curve to the
 * one before it.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.Toolings;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        /// <summary>
        /// Returns the first result of GetContourChamfers at the AME level when it is non-empty, otherwise null;
        /// an empty pass or an empty result both give null rather than an empty list.
        /// </summary>
        private static List<List<System.Tuple<PartChamfer, Point3D, Point3D>>> GetWebContourChamfersOrNull(List<CamContour> pass, Profile profile, bool mirror)
        {
            // An empty pass returns null without calling GetContourChamfers at all.
            if (pass.Count > 0)
            {
                List<List<System.Tuple<PartChamfer, Point3D, Point3D>>> values = GetContourChamfers(pass, profile, Niveau.AME, true, mirror);

                if (values != null && values.Count > 0)
                {
                    // The loop body runs at most once and returns the whole list, so the result is
                    // values itself whenever it has at least one element.
                    foreach (List<System.Tuple<PartChamfer, Point3D, Point3D>> value in values)
                    {
                        return values;
                    }
                }
            }

            // Reached for an empty pass, a null result or an empty result.
            return null;
        }

        /// <summary>
        /// Same as GetWebContourChamfersOrNull but at the given level; callers must handle null for an empty pass or an
        /// empty result.
        /// </summary>
        private static List<List<System.Tuple<PartChamfer, Point3D, Point3D>>> GetContourChamfersOrNull(List<CamContour> pass, Profile profile, Niveau niv, bool mirror)
        {
            // Same flow as the AME variant, with the level supplied by the caller instead of
            // fixed.
            if (pass.Count > 0)
            {
                List<List<System.Tuple<PartChamfer, Point3D, Point3D>>> values = GetContourChamfers(pass, profile, niv, true, mirror);

                if (values != null && values.Count > 0)
                {
                    foreach (List<System.Tuple<PartChamfer, Point3D, Point3D>> value in values)
                    {
                        return values;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// It is used to prepare cam operations according to niveau
        /// </summary>
        private static List<List<ICurve3D>> GetCriInterractionProfile(IEnumerable<ICamContour> pass, Profile profile, Niveau? niv, bool mirror = false, bool clockwise = false)
        {
            // Builds one curve list per run of contours. A run starts at the first matching
            // contour and ends at the next matching contour flagged End, or at the last matching
            // contour when none is flagged. Each contour becomes a segment or arc from the previous
            // contour's point, tagged with that previous contour's technology, status and tool.
            AngleInDegreesInterval startAngleInDegrees = default;

            // Filled by Split with the sub-intervals that one arc contour is cut into; each
            // sub-interval becomes its own curve.
            List<AngleInRadiansInterval> mids = default;

            // True when the arc pieces are emitted in stored order, false when the previous point
            // lies nearer the arc's end and the pieces are emitted last to first.
            bool forward = default;

            Point3D prevLocal = default,
                    locLocal = default;

            // One entry per completed run; contours on other levels add nothing.
            List<List<ICurve3D>> pthses = new List<List<ICurve3D>>();
            Point3D first = null,
                    last = null;

            // frstContour holds the previous contour of the open run, whose point starts the next
            // curve; lastContour is the contour that will close the run, and null means no run is
            // open.
            ICamContour frstContour = null,
                     lastContour = null;

            List<ICurve3D> curves = null;

            ICurve3D cir = null;

            // ims is the index of the current contour in the whole list, counting non-matching
            // ones too; ime is the index of the run's closing contour; -1 means not yet set.
            int ims = -1,
                ime = -1;

            // When set, the next straight or arc step is skipped and the flag is cleared, so it
            // suppresses exactly one curve.
            bool plus_Minus = false;

            // Working on clones keeps the caller's contours unchanged; each Clone result is cast
            // back to ICamContour.
            List<ICamContour> copies = new List<ICamContour>();
            foreach (ICamContour passContour in pass)
            {
                copies.Add((ICamContour)passContour.Clone());
            }

            List<ICamContour> contours = contours = new List<ICamContour>(copies); // pass should not be affected
            foreach (ICamContour contour in contours)
            {
                Niveau niv2;
                // niv2 is the requested level, or the contour's own level when no level was given;
                // it picks the plane used for point conversion.
                if (niv != null) niv2 = niv.Value;
                else niv2 = contour.niv;

                // Incremented before the level filter, so ims stays equal to the position in
                // contours.
                ims++;

                if (niv == null || contour.niv == niv.Value)
                {
                    if (lastContour == null)
                    {
                        curves = new List<ICurve3D>();

                        // The search starts at the current index, so a contour flagged End closes
                        // a run containing only itself.
                        for (int k = ims ; k < contours.Count; k++)
                        {
                            if (niv == null || contours[k].niv == niv.Value)
                            {
                                if (contours[k].End)
                                {
                                    lastContour = contours[k];
                                    ime = k;
                                    break;
                                }    
                            }
                        }

                        // No End contour after this point, so the run is closed by the last
                        // contour of the whole list that is on the requested level.
                        if (lastContour == null)
                        {
                            for (int k = contours.Count - 1; k >= ims; k--)
                            {
                                if (niv == null || contours[k].niv == niv.Value)
                                {
                                    lastContour = contours[k];
                                    ime = k;
                                    break;
                                }
                            }
                        }

                        // At this point ime is always set, because the backward search reaches at
                        // least the current matching contour.
                        if (ims > -1 && ime > -1)
                        {
                            Point3D pt1 = new Point3D(contours[ims].X, contours[ims].Y, contours[ims].Z);
                            Point3D pt2 = new Point3D(contours[ime].X, contours[ime].Y, contours[ime].Z);

                            // At run start the skip flag is raised only when mirroring, when the
                            // run's first and closing points differ, and when the contour is not a
                            // concrete CamContour.
                            plus_Minus = mirror && pt1 != pt2 && !(contour is CamContour);
                        }
                    }
                    else
                    {
                        // Inside a mirrored run, a concrete CamContour that closes the run after
                        // exactly one curve has been built sets the flag, so the closing contour
                        // adds no curve.
                        if (!plus_Minus && mirror)
                        {
                            if (contour is CamContour)
                            {
                                if (curves != null && curves.Count == 1)
                                {
                                    if (ims == ime)
                                    {
                                        plus_Minus = true;
                                    }
                                }
                            }
                        }
                    }

                    if (frstContour == null)
                    {
                        // Starting from the closing contour makes the first curve go from the
                        // run's end point to its first contour. For run A, B, C(End) this gives C
                        // to A, A to B and B to C, which is a closed path.
                        frstContour = lastContour;
                    }

                    // Rounded to 6 digits; when the previous contour has a positive radius, the
                    // current contour adds no curve.
                    if (!(Math.Round(frstContour.Radius, 6) > 0))
                    {
                        if (!plus_Minus)
                        {
                            // A contour with a radius is treated as an arc, and its X, Y, Z are
                            // passed as the arc's centre rather than as an end point.
                            if (Math.Round(contour.Radius, 6) > 0)
                            {
                                first = new Point3D(Math.Round(contour.X, 6), Math.Round(contour.Y, 6), Math.Round(contour.Z, 6));

                                startAngleInDegrees = new AngleInDegreesInterval(Math.Round(contour.StartAngle, 8), Math.Round(contour.EndAngle, 8));

                                // A zero-length or decreasing interval gets 360 added to its end.
                                // For example, 350 to 10 becomes 350 to 370, and 90 to 90 becomes
                                // a full turn from 90 to 450.
                                if (startAngleInDegrees.Length == 0 ||
                                    startAngleInDegrees.IsDecreasing)
                                {
                                    startAngleInDegrees = new AngleInDegreesInterval(Math.Round(contour.StartAngle, 8), Math.Round(contour.EndAngle, 8) + 360);
                                }

                                AngleInRadiansInterval angleInRadians = Utility.DegreesToRadians(startAngleInDegrees);

                                angleInRadians.Split(out mids);

                                forward = true;

                                // prevLocal and locLocal stay in raw contour coordinates. The arc
                                // built from them is used only to decide direction and is then
                                // replaced.
                                prevLocal = new Point3D(Math.Round(frstContour.X, 6), Math.Round(frstContour.Y, 6), Math.Round(frstContour.Z, 6));
                                locLocal = new Point3D(Math.Round(contour.X, 6), Math.Round(contour.Y, 6), Math.Round(contour.Z, 6));

                                cir = new Arc3D(CamHelper.GetPlane3D(contour.niv), locLocal, Math.Round(contour.Radius, 6),
                                                                angleInRadians.T0,
                                                                angleInRadians.T1);

                                // If the previous point is closer to the arc's end point than to
                                // its start point, the pieces are walked backwards.
                                if (cir.EndPoint.DistanceTo(prevLocal) < cir.StartPoint.DistanceTo(prevLocal))
                                {
                                    forward = false;
                                }

                                for (int index = 0; index < mids.Count; index++)
                                {
                                    AngleInRadiansInterval midAngle = mids[index];

                                    if (!forward)
                                    {
                                        // Only the order of the pieces is reversed; each piece
                                        // keeps its own T0 to T1 orientation.
                                        midAngle = mids[mids.Count - 1 - index];
                                    }

                                    cir = new Arc3D(CamHelper.GetPlane3D(contour.niv),
                                                    Cam3DHelper.GetCam3DPoint(first, profile, false, CamHelper.GetPlane(niv2)),
                                                    Math.Round(contour.Radius, 6),
                                                    midAngle.T0,
                                                    midAngle.T1);

                                    // Mirror ===============================================
                                    if (contour.niv == Niveau.AME_ARRIERE)
                                    {
                                        // Maps an angle t to pi minus t, reflecting it across the
                                        // vertical axis. For a piece from 0 to pi/2, this gives
                                        // param1 = pi/2 and param0 = pi, so the arc runs from pi/2
                                        // to pi.
                                        var param1 = 180 * (3.141592653589793 / 180) - midAngle.T1;
                                        var param0 = 180 * (3.141592653589793 / 180) - midAngle.T0;

                                        if (!mirror && clockwise)
                                        {
                                            // For clockwise output without mirroring, both angles
                                            // are negated and swapped so the start stays below the
                                            // end. In the example above, this gives -pi to -pi/2.
                                            param1 *= -1;
                                            param0 *= -1;

                                            if (param1 > param0)
                                            {
                                                var tempParam1 = param1;

                                                param1 = param0;
                                                param0 = tempParam1;
                                            }
                                        }

                                        cir = new Arc3D(CamHelper.GetPlane3D(contour.niv),
                                                        Cam3DHelper.GetCam3DPoint(first, profile, false, CamHelper.GetPlane(niv2)),
                                                        Math.Round(contour.Radius, 6),
                                                        param1,
                                                        param0);
                                    }
                                    // ======================================================

                                    if (cir.StartPoint.DistanceTo(cir.EndPoint) > 0.000001)
                                    {
                                        // Pieces with an end-point gap above 0.01 stay arcs.
                                        // Shorter ones are replaced by the straight chord between
                                        // the same end points.
                                        if (cir.StartPoint.DistanceTo(cir.EndPoint) > 0.0100)
                                        {
                                            if (frstContour != null)
                                            {
                                                var objectData = new System.Tuple<ContourProcess, ContourStatus, string>(frstContour.Technology,
                                                                                                                         frstContour.Status,
                                                                                                                         frstContour.ToolDescription);

                                                cir.ObjectData = objectData;
                                            }

                                            curves.Add(cir);
                                        }
                                        else
                                        {
                                            cir = new Segment3D(cir.StartPoint,
                                                                cir.EndPoint);
                                            
                                            if (frstContour != null)
                                            {
                                                var objectData = new System.Tuple<ContourProcess, ContourStatus, string>(frstContour.Technology,
                                                                                                                         frstContour.Status,
                                                                                                                         frstContour.ToolDescription);

                                                cir.ObjectData = objectData;
                                            }
                                            
                                            curves.Add(cir);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Straight case: a segment from the previous contour's point to
                                // the current one. Both ends are rounded to 6 digits and then
                                // converted on the niv2 plane.
                                first = new Point3D(Math.Round(frstContour.X, 6), Math.Round(frstContour.Y, 6), Math.Round(frstContour.Z, 6));

                                last = new Point3D(Math.Round(contour.X, 6), Math.Round(contour.Y, 6), Math.Round(contour.Z, 6));

                                cir = new Segment3D();

                                ((Segment3D)cir).P0 = Cam3DHelper.GetCam3DPoint(first, profile, false, CamHelper.GetPlane(niv2));

                                ((Segment3D)cir).P1 = Cam3DHelper.GetCam3DPoint(last, profile, false, CamHelper.GetPlane(niv2));

                                // Segments shorter than 1e-5 are discarded, so repeated points add
                                // nothing.
                                if (cir.Length >= 0.00001)
                                {
                                    if (frstContour != null)
                                    {
                                        var objectData = new System.Tuple<ContourProcess, ContourStatus, string>(frstContour.Technology,
                                                                                                                 frstContour.Status,
                                                                                                                 frstContour.ToolDescription);

                                        cir.ObjectData = objectData;
                                    }

                                    curves.Add(cir);
                                }
                            }
                        }
                        else
                        {
                            // Clearing the flag here limits the suppression to this single step.
                            plus_Minus = false;
                        }
                    }

                    // The current contour becomes the start point for the next matching contour,
                    // even when it contributed no curve.
                    frstContour = contour;

                    // Reaching the closing index finishes the run. Its list is added even if
                    // empty, and the reset lets the next matching contour open a new run.
                    if (ims == ime)
                    {
                        pthses.Add(curves);

                        lastContour = null;

                        frstContour = null;

                        curves = null;
                    }
                }
            }

            // Runs are returned in the order their first contours appear; a pass with no matching
            // contours gives an empty list, not null.
            return pthses;
        }
    }
}
