/*
 * Handles a part's bed-plane holes. ProcessHoles sends each bed hole to a drawing method chosen by
 * its geometry. CollectUnchainedCurves keeps the arcs of a contour whose ends line up with a
 * reoriented segment chain. AssignToolCodes gives circular tool contours that match a circular bed
 * hole a fixed code. The methods share no fields and work only on their arguments and the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        private void ProcessHoles(IContext context, List<PartHole> holes, SolrozoCamDrafterToolingGrants request)
        {
            if (holes != null && holes.Count > 0)
            {
                foreach (var hole in holes)
                {
                    // Holes on any plane other than the bed are skipped.
                    if (hole.RefPoints.Plane != PartPlane.Bed)
                    {
                        continue;
                    }
                    var geometry = hole.Geometry;
                    switch (geometry)
                    {
                        case PartHoleGeometry.Circle:
                            // When drilling is off, continue moves to the next hole, so circular
                            // holes are not drawn at all; the other geometries ignore this flag.
                            if (!request.DrillingEnabled)
                            {
                                continue;
                            }

                            DrawHole(context, hole);
                            break;
                        case PartHoleGeometry.Oblong:
                            DrawPartHole(context, hole, request);
                            break;
                        // Any geometry other than circle or oblong goes to DraftHole.
                        default:
                            DraftHole(context, hole, request);
                            break;
                    }
                }
            }
        }

        private List<ICurve3D> CollectUnchainedCurves(List<ICurve3D> contourCurves)
        {
            // A null list or a list with no arc gives null rather than an empty list.
            var firstArc = contourCurves?.Find(item => item.CurveType == CurveType.Arc);
            if (firstArc == null)
                return null;
            var path = new Path3D();
            foreach (var curve in contourCurves)
            {
                // Each curve becomes a straight segment between its ends, so Orient works on
                // endpoints only.
                path.Curves.Add(new Segment3D(curve.StartPoint, curve.EndPoint));
            }
            path.Orient(true);
            var index = 0;
            List<ICurve3D> newContour = null;
            foreach (var curve in path.Curves)
            {
                // The i-th oriented segment is paired with the i-th original curve by position. An
                // arc is kept when its end equals the segment's start within 0.0001; for example,
                // an end at (1,0,0) matches a start at (1,0,0.00005).
                if (index < contourCurves.Count)
                {
                    var previous = contourCurves[index];
                    if (previous.CurveType == CurveType.Arc && previous.EndPoint.Equals(curve.StartPoint, 0.0001))
                    {
                        if (newContour == null)
                        {
                            newContour = new List<ICurve3D>();
                        }
                        newContour.Add(previous);
                    }
                }
                index++;
            }

            // Still null if no arc matched.
            return newContour;
        }

        private void AssignToolCodes(List<PartContour> contours, List<PartHole> holes)
        {
            if (contours == null || contours.Count == 0 || holes == null || holes.Count == 0)
                return;
            // Only bed holes whose path is a circle within 1e-06 can match.
            var bedHoles = holes.FindAll(hole => hole.RefPoints.Plane == PartPlane.Bed);
            var circularHoles = bedHoles?.FindAll(hole => hole.Path3D.IsCircle(1e-06));
            var addedId = new List<int>();
            foreach (var contour in contours)
            {
                if (contour.Type != PartContourType.Tool) continue;
                if (!contour.Contour.IsCircle(1e-06)) continue;
                var circle = (Circle3D)contour.Contour.Curves[0];
                // A hole is found by comparing its circle path with the contour's first curve.
                var hole = circularHoles?.Find(item => item.Path3D.IsCircleSame(circle));
                if (hole == null) continue;
                // Each hole tags at most one contour, so a second contour matching the same hole
                // keeps its old code.
                if (addedId.Contains(hole.Id)) continue;
                addedId.Add(hole.Id);
                contour.ToolCode = "202";
            }
        }
    }
}
