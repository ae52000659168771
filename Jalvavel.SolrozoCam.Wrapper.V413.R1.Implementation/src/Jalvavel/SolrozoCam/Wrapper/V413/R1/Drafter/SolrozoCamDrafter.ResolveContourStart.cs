/*
 * Draws neutral-plane scribings, millings and leadcuts through CutCurves and builds starting
 * points for contours. ResolveContourStart walks a contour's curves and picks the first curve that
 * one of the supplied start points matches. It then fills a zero-angle lead-in or lead-out from
 * other start points at the same spot. CreateDefaultStartingPoint and CreateCurveStartingPoint
 * build starting points from scratch, with a zero-angle lead-in or a 5-long lead-in.
 */
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Drawing;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Drafter
{
    public partial class SolrozoCamDrafter
        : ISolrozoCamDrafter
    {
        /// <summary>
        /// Returns null when no curve of the contour matches any start point, and also for an empty
        /// contour or start list.
        /// </summary>
        private StartingPointSolrozo ResolveContourStart(PartContour contour, List<StartingPoint> startPoints, PartContourType contourType)
        {
            StartingPointSolrozo result = null;
            var collector = new StartPointCollector();
            collector.startPoints2D = new List<Point2D>();
            // The index found in the collector's list is later used to read startPoints, so that
            // list must hold one entry per start point, in the same order.
            startPoints.ForEach(collector.AddStartPoint);

            foreach (var curve in contour.Contour.Curves)
            {
                // Curve types other than line, arc and circle keep -1 and are skipped.
                int index = -1;
                switch (curve.CurveType)
                {
                    case CurveType.Line:
                        {
                            var segmentMatcher = new Segment3DMatcher();
                            segmentMatcher.segment = (Segment3D)curve;
                            // A line first looks for a point at its start. Only if none is found
                            // does it accept any point lying on the segment, so an exact start
                            // match wins over a point further along the same line.
                            index = collector.startPoints2D.IndexOf(collector.startPoints2D.Find(segmentMatcher.MatchesSegmentStart));
                            if (index == -1)
                            {
                                var onSegmentMatcher = new Segment2DMatcher();
                                onSegmentMatcher.segment2D = (Segment2D)curve.ToCurve2D();
                                index = collector.startPoints2D.IndexOf(collector.startPoints2D.Find(onSegmentMatcher.IsOnSegment));
                            }
                        }
                        break;

                    case CurveType.Arc:
                        {
                            var arcMatcher = new ArcMatcher();
                            arcMatcher.arc = (Arc3D)curve;
                            index = collector.startPoints2D.IndexOf(collector.startPoints2D.Find(arcMatcher.IsNearArcStart));
                        }
                        break;

                    case CurveType.Circle:
                        {
                            var circleMatcher = new CircleMatcher();
                            circleMatcher.circle = (Circle3D)curve;
                            index = collector.startPoints2D.IndexOf(collector.startPoints2D.Find(circleMatcher.IsOnCircle));
                        }
                        break;
                }

                // The first curve in contour order that finds a match decides the result. Later
                // curves are never checked.
                if (index < 0)
                {
                    continue;
                }

                // The boolean passed here is true only for outline contours.
                result = new StartingPointSolrozo(startPoints[index], curve, contourType == PartContourType.Outline);
                // A single start point has nothing to merge with, so it is returned as is.
                if (startPoints.Count <= 1)
                {
                    return result;
                }

                // Only start points after the matched one are scanned. A duplicate at the same
                // spot that comes earlier in the list is not merged.
                while (++index < startPoints.Count)
                {
                    var next = startPoints[index];
                    // Both X and Y must differ by less than 0.01 for a point to count as the same
                    // location. For example, (10.000, 5.000) and (10.004, 4.995) merge, while
                    // (10.000, 5.000) and (10.02, 5.000) do not.
                    if (!(Math.Abs(result.Location.X - next.Location.X) < 0.01))
                    {
                        continue;
                    }
                    if (!(Math.Abs(result.Location.Y - next.Location.Y) < 0.01))
                    {
                        continue;
                    }

                    // A BYANGLE value of 0 is treated as an empty lead, the same values
                    // CreateDefaultStartingPoint uses. A duplicate fills the lead-in first. For
                    // example, if the lead-in is BYANGLE 0 and the next point has BYLENGTH 5, the
                    // lead-in becomes BYLENGTH 5. A further duplicate then fills the lead-out.
                    if (result.LeadIn.Type == StartingPointType.BYANGLE && result.LeadIn.Value == 0)
                    {
                        result.LeadIn.Type = next.LeadIn.Type;
                        result.LeadIn.Value = next.LeadIn.Value;
                    }
                    else if (result.LeadOut.Type == StartingPointType.BYANGLE && result.LeadOut.Value == 0)
                    {
                        result.LeadOut.Type = next.LeadOut.Type;
                        result.LeadOut.Value = next.LeadOut.Value;
                    }
                }
                return result;
            }
            return result;
        }

        private void DrawScribings(IContext context, List<PartScribing> scribings)
        {
            // A null or empty list draws nothing. Scribings on any plane other than NEUTRAL are
            // skipped.
            if (scribings != null && scribings.Count > 0)
            {
                foreach (var scribing in scribings)
                {
                    if (scribing.Plane == PartPlane.NEUTRAL)
                    {
                        // Scribings are cut with the mark tooling and line sub-tooling, at depth 0
                        // and with no starting point.
                        CutCurves(context, scribing.Path.Curves, SolrozoCamDrafterConstants.Tooling.Mark, SolrozoCamDrafterConstants.SubTooling.LINE,
                            0, null, scribing.ToolDescription, 0, null, AlignmentMode.Auto, null);
                    }
                }
            }
        }

        private void DrawMillings(IContext context, List<PartMilling> millings, double defaultDepth)
        {
            if (millings != null && millings.Count > 0)
            {
                foreach (var milling in millings)
                {
                    // A milling is drawn only if it is on the neutral plane, its status is not
                    // Old, and it has a tool description.
                    if (milling.Plane != PartPlane.NEUTRAL)
                    {
                        continue;
                    }
                    if (milling.Status == ToolingStatus.Old)
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(milling.ToolDescription))
                    {
                        continue;
                    }

                    if (milling.Type == PartMillingType.LABEL)
                    {
                        // Label millings use the macro sub-tooling and all other types use line.
                        // Both cut at the milling's own depth.
                        CutCurves(context, milling.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.MACRO,
                            0, null, milling.ToolDescription, milling.Depth, null, AlignmentMode.Auto, null);
                    }
                    else
                    {
                        CutCurves(context, milling.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.LINE,
                            0, null, milling.ToolDescription, milling.Depth, null, AlignmentMode.Auto, null);
                    }
                }
            }
        }

        private void DrawLeadcuts(IContext context, List<PartLeadcut> leadcuts)
        {
            if (leadcuts != null && leadcuts.Count > 0)
            {
                foreach (var leadcut in leadcuts)
                {
                    StartingPointSolrozo startingPoint = null;
                    if (leadcut.Plane != PartPlane.NEUTRAL)
                    {
                        continue;
                    }

                    var alignment = AlignmentMode.Auto;
                    // A path counts as closed when its ends meet within 1e-6. Open paths get a
                    // starting point at the path's own start and neutral alignment. Closed paths
                    // keep auto alignment and no starting point.
                    if (!leadcut.Path.IsClosed(1e-6))
                    {
                        startingPoint = CreateDefaultStartingPoint(leadcut.Path.StartPoint.X, leadcut.Path.StartPoint.Y, false);
                        alignment = AlignmentMode.Neutral;
                    }

                    // Leadcuts pass no tool description and depth 0.
                    CutCurves(context, leadcut.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.LINE,
                        0, null, null, 0, startingPoint, alignment, null);
                }
            }
        }

        /// <summary>
        /// Both leads are BYANGLE with value 0, so ResolveContourStart would treat them as empty.
        /// The coordinates are narrowed to float for the PointF location, and no curve is attached.
        /// </summary>
        private static StartingPointSolrozo CreateDefaultStartingPoint(double x, double y, bool align)
        {
            var leadIn = new StartingPointInfo
            {
                Type = StartingPointType.BYANGLE,
                Value = 0,
                Align = align
            };
            var leadOut = new StartingPointInfo
            {
                Type = StartingPointType.BYANGLE,
                Value = 0,
                Align = align
            };
            var startPoint = new StartingPoint
            {
                Location = new PointF((float)x, (float)y),
                LeadIn = leadIn,
                LeadOut = leadOut
            };
            return new StartingPointSolrozo(startPoint, null, align);
        }

        /// <summary>
        /// The lead-in runs by length with value 5 and the lead-out is a zero-angle BYANGLE. The
        /// point sits at the curve's start, narrowed to float, and alignment is off for both leads
        /// and the result.
        /// </summary>
        private static StartingPointSolrozo CreateCurveStartingPoint(ICurve3D curve)
        {
            var leadIn = new StartingPointInfo
            {
                Type = StartingPointType.BYLENGTH,
                Value = 5,
                Align = false
            };
            var leadOut = new StartingPointInfo
            {
                Type = StartingPointType.BYANGLE,
                Value = 0,
                Align = false
            };
            var startPoint = new StartingPoint
            {
                Location = new PointF((float)curve.StartPoint.X, (float)curve.StartPoint.Y),
                LeadIn = leadIn,
                LeadOut = leadOut
            };
            return new StartingPointSolrozo(startPoint, curve, false);
        }
    }
}
