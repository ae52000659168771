/*
 * Hands each top-plane hole to a handler chosen by its geometry, finds the arcs in a contour that
 * run against the orientation of a chord path built from it, and gives circular tool contours a
 * round tool code taken from a top-plane circular hole of the same ring radius. The grant flags
 * decide whether circular holes are handled at all.
 */
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        #region PLC GENERATION

        private void AddHoles(IContext context, List<ValvoNia.Cad.Cam3D.Toolings.PartHole> partHoles, SolrozoCamDrafterToolingGrants toolingGrants)
        {
            PartHoleGeometry geometry = default;
            if (partHoles != null && partHoles.Count > 0)
            {
                foreach (ValvoNia.Cad.Cam3D.Toolings.PartHole holeItem in partHoles)
                {
                    // Holes on any plane other than Top are skipped entirely.
                    if (holeItem.RefPoints.Plane != PartPlane.Top)
                        continue;
                    geometry = holeItem.Geometry;
                    switch (geometry)
                    {
                        case PartHoleGeometry.Circle:
                            // Inside the switch, continue moves on to the next hole, so a circular
                            // hole is dropped while drilling is not granted.
                            if (!toolingGrants.DrillingEnabled)
                                continue;
                            AddHoleGeometry(context, holeItem);
                            break;
                        case PartHoleGeometry.Oblong:
                            AddHole(context, holeItem, toolingGrants);
                            break;
                        // Every geometry other than Circle and Oblong falls through to this
                        // branch.
                        default:
                            DrafterHole(context, holeItem, toolingGrants);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the contour is null, has no arc, or has no arc
        /// running against the oriented path.
        /// </summary>
        List<ICurve3D>? CreateContour(List<ICurve3D> contour)
        {
            List<ICurve3D>? result = null;
            ICurve3D? arc = (contour == null) ? null : contour.Find(item => item.CurveType == CurveType.Arc);
            if (arc == null)
            {
                return result;
            }

            Path3D path3D = new Path3D();
            foreach (ICurve3D item2 in contour)
            {
                // Each curve, arc or not, becomes a straight chord between its end points, so
                // orientation works on the outline alone.
                path3D.Curves.Add(new Segment3D(item2.StartPoint, item2.EndPoint));
            }

            path3D.Orient(true);
            int index = 0;
            foreach (ICurve3D item3 in path3D.Curves)
            {
                // Stops after as many oriented segments as the contour has curves.
                if (index >= contour.Count)
                {
                    break;
                }

                // Orient may reorder the path, so the contour curve is paired with the oriented
                // segment by its end points. An arc counts as reversed when its original end point
                // is where the oriented segment now starts, within 0.0001.
                ICurve3D curve = contour.Find(c => (c.StartPoint.Equals(item3.StartPoint, 0.0001) && c.EndPoint.Equals(item3.EndPoint, 0.0001)) || (c.StartPoint.Equals(item3.EndPoint, 0.0001) && c.EndPoint.Equals(item3.StartPoint, 0.0001)));
                if (curve != null && curve.CurveType == CurveType.Arc && curve.EndPoint.Equals(item3.StartPoint, 0.0001))
                {
                    if (result == null)
                    {
                        result = new List<ICurve3D>();
                    }

                    // The original arc is kept, not the chord that stood for it.
                    result.Add(curve);
                }

                index++;
            }

            return result;
        }

        private void AddContours(List<PartContour> partContours, List<ValvoNia.Cad.Cam3D.Toolings.PartHole> partHoles)
        {
            if (partContours == null || partContours.Count == 0 || partHoles == null || partHoles.Count == 0)
                return;
            // Only top-plane holes whose path is a circle within 1E-06 can be linked to a contour.
            List<ValvoNia.Cad.Cam3D.Toolings.PartHole>? topHoles = partHoles.FindAll(hole => hole.RefPoints.Plane == PartPlane.Top);
            List<ValvoNia.Cad.Cam3D.Toolings.PartHole>? topPathHoles = topHoles?.FindAll(hole => hole.Path3D.IsCircle(1E-06));
            List<int> processedIds = new List<int>();
            foreach (PartContour contour in partContours)
            {
                if (contour.Type != PartContourType.Tool)
                    continue;
                if (!contour.Contour.IsCircle(1E-06))
                    continue;
                Circle3D circle = null;
                ValvoNia.Cad.Cam3D.Toolings.PartHole? linkedHole = null;
                // A contour that passed the circle test is read through its first curve.
                ICurve3D curve = contour.Contour.Curves[0];
                circle = (Circle3D)curve;
                // Radii must be exactly equal, and Find returns the first matching hole.
                linkedHole = topPathHoles?.Find(item => item.Path3D.RingRadius == contour.Contour.RingRadius);

                // Each hole id is used once, so a later contour whose first match is the same hole
                // gets no code, even if another hole has that radius.
                if (linkedHole != null && !processedIds.Contains(linkedHole.Id))
                {
                    processedIds.Add(linkedHole.Id);
                    // The radius is written with one decimal, so a radius of 5 gives "PROUND5.0"
                    // and 4.5 gives "PROUND4.5".
                    contour.ToolCode = $"PROUND{linkedHole.Path3D.RingRadius:F1}";
                }
            }
        }

        #endregion
    }
}
