/*
 * Turns part toolings into drafter definitions and pairs contours with starting points.
 * MatchStartingPoint walks a contour's curves until one starts on a given starting point, then
 * merges lead settings from later points at the same location. The AddTooling_ methods keep only
 * top-plane toolings and pass each path to DefineDrafter with a tooling and sub-tooling choice.
 * The CreateStartingPointSolrozo overloads build starting points with fixed lead settings, and
 * AddTooling_LeadCuts uses the coordinate overload.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Solrozo.Base.Model;
    using Jalvavel.SolrozoCam.Wrapper.Drafter;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using Wpm.Implement.Manager;
    using Wpm.Schema.Kernel;

    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Returns a StartingPointSolrozo for the first curve, in path order, whose start lies
        /// within 0.1 of a starting point, or null when no curve matches. The outline flag passed
        /// on is true only for PartContourType.Outline.
        /// </summary>
        private StartingPointSolrozo MatchStartingPoint(PartContour contour, List<StartingPoint> startingPoints, PartContourType partType)
        {
            var retValue = null as StartingPointSolrozo;

            var startingPoints2D = new List<Point2D>();

            // The XY projection is built once, in the same order as startingPoints, so an index
            // found here also indexes startingPoints.
            startingPoints.ForEach(item => startingPoints2D.Add(new Point2D(item.Location.X, item.Location.Y)));

            foreach (var curve in (contour.Contour as Path<ICurve3D>).Curves)
            {
                int ind = -1;

                switch (curve.CurveType)
                {
                    case CurveType.Segment:
                        {
                            var seg3D = (Segment3D)curve;
                            // Find yields the first point within tolerance and IndexOf maps it
                            // back to its position, so with several candidates the lowest index
                            // wins.
                            ind = startingPoints2D.IndexOf(startingPoints2D.Find(pt => FastApproximatedEquals(seg3D.StartPoint, pt, 0.1)));
                            if (ind != -1)
                            {
                                break;
                            }

                            // Second attempt for segments: when the 3D start point did not match,
                            // the start of the segment's 2D form is compared instead.
                            var seg2D = (Segment2D)curve.ToCurve2D();
                            ind = startingPoints2D.IndexOf(startingPoints2D.Find(pt => FastApproximatedEquals(seg2D.StartPoint, pt, 0.1)));
                        }

                        break;
                    case CurveType.Arc:
                        {
                            // Arcs and circles are compared by their 3D start point only. Other
                            // curve types keep ind at -1 and are skipped.
                            var arc3D = (Arc3D)curve;
                            ind = startingPoints2D.IndexOf(startingPoints2D.Find(pt => FastApproximatedEquals(arc3D.StartPoint, pt, 0.1)));
                        }

                        break;
                    case CurveType.Circle:
                        {
                            var circle3D = (Circle3D)curve;
                            ind = startingPoints2D.IndexOf(startingPoints2D.Find(pt => FastApproximatedEquals(circle3D.StartPoint, pt, 0.1)));
                        }

                        break;
                }

                if (ind >= 0)
                {
                    retValue = new StartingPointSolrozo(startingPoints[ind], curve, partType == PartContourType.Outline);

                    // With a single starting point there is nothing to merge, so the match is
                    // returned as built.
                    if (startingPoints.Count <= 1)
                    {
                        break;
                    }

                    // Only points after the matched index are scanned. A point counts as the same
                    // location when both X and Y differ by less than 0.01, which is tighter than
                    // the 0.1 used to match a curve.
                    while (++ind < startingPoints.Count)
                    {
                        var point = ((StartingPointSolrozo)retValue).Location;

                        if (Math.Abs(point.X - startingPoints[ind].Location.X) >= 0.01)
                        {
                            continue;
                        }

                        point = ((StartingPointSolrozo)retValue).Location;
                        if (Math.Abs(point.Y - startingPoints[ind].Location.Y) >= 0.01)
                        {
                            continue;
                        }

                        // A BYANGLE lead with value 0 is treated as open to overwrite. The first
                        // duplicate fills the lead-in and continues, and a later duplicate fills
                        // the lead-out. For example, with points (10,5) having lead-in BYANGLE 0
                        // and (10.005,5) having lead-in BYLENGTH 3, the result's lead-in becomes
                        // BYLENGTH 3.
                        if (((StartingPointSolrozo)retValue).LeadIn.Type == StartingPointType.BYANGLE && ((StartingPointSolrozo)retValue).LeadIn.Value == 0)
                        {
                            ((StartingPointSolrozo)retValue).LeadIn.Type = startingPoints[ind].LeadIn.Type;
                            ((StartingPointSolrozo)retValue).LeadIn.Value = startingPoints[ind].LeadIn.Value;
                            continue;
                        }

                        if (((StartingPointSolrozo)retValue).LeadOut.Type == StartingPointType.BYANGLE && ((StartingPointSolrozo)retValue).LeadOut.Value == 0)
                        {
                            ((StartingPointSolrozo)retValue).LeadOut.Type = startingPoints[ind].LeadOut.Type;
                            ((StartingPointSolrozo)retValue).LeadOut.Value = startingPoints[ind].LeadOut.Value;
                        }
                    }

                    // The search stops at the first matched curve, so later curves are never
                    // paired even if they also start on a starting point.
                    break;
                }
            }

            return retValue;
        }

        private void AddTooling_Scribings(IContext context, List<PartScribing> scribings)
        {
            // A null or empty list adds nothing.
            if (scribings == null || scribings.Count <= 0)
            {
                return;
            }

            foreach (var scribing in scribings)
            {
                if (scribing.Plane != ValvoNia.Cad.Cam3D.PartPlane.Top)
                {
                    continue;
                }

                // Each top-plane scribing becomes Mark tooling with LINE sub-tooling, zero depth
                // and no starting point.
                this.DefineDrafter(context, scribing.Path.Curves, SolrozoCamDrafterConstants.Tooling.Mark, SolrozoCamDrafterConstants.SubTooling.LINE, 0d, null, scribing.ToolDescription, 0, null);
            }
        }

        private void AddTooling_Millings(IContext context, List<PartMilling> millings, double thickness)
        {
            if (millings == null || millings.Count <= 0)
            {
                return;
            }

            foreach (var milling in millings)
            {
                // Millings that are deleted, not on the top plane, or without a tool description
                // are not drafted.
                if (milling.Status == ToolingStatus.Deleted)
                {
                    continue;
                }

                if (milling.Plane != ValvoNia.Cad.Cam3D.PartPlane.Top)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(milling.ToolDescription))
                {
                    continue;
                }

                // LABEL millings are drafted with MACRO sub-tooling and all others with LINE. Both
                // carry the milling's depth.
                if (milling.Type == ValvoNia.Cad.Cam3D.PartMillingType.LABEL)
                {
                    this.DefineDrafter(context, milling.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.MACRO, 0d, null, milling.ToolDescription, milling.Depth, null);
                }
                else
                {
                    this.DefineDrafter(context, milling.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.LINE, 0d, null, milling.ToolDescription, milling.Depth, null);
                }
            }
        }

        private void AddTooling_LeadCuts(IContext context, List<PartLeadcut> leadCuts)
        {
            if (leadCuts == null || leadCuts.Count <= 0)
            {
                return;
            }

            foreach (var leadCut in leadCuts)
            {
                var leadLineSolrozo = null as StartingPointSolrozo;
                var preAlignment = HandleLR.Auto;
                // A path that is not closed, or a missing path, marks the lead cut as an angle
                // lead cut.
                var isAngle = (leadCut.Path?.IsClosed() ?? false) == false;
                if (leadCut.Plane != ValvoNia.Cad.Cam3D.PartPlane.Top)
                {
                    continue;
                }

                if (isAngle)
                {
                    // Open lead cuts get a starting point at the path start with both leads
                    // BYANGLE 0 and Neutral alignment. Closed ones keep a null starting point and
                    // Auto alignment.
                    leadLineSolrozo = SolrozoCamDrafter.CreateStartingPointSolrozo(leadCut.Path.StartPoint.X, leadCut.Path.StartPoint.Y, align: false);
                    preAlignment = HandleLR.Neutral;
                }

                this.DefineDrafter(context, leadCut.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.LINE, 0, null, null, 0, leadLineSolrozo, preAlignment);
            }
        }

        /// <summary>
        /// Both leads are BYANGLE with value 0, the pattern MatchStartingPoint overwrites. The
        /// coordinates are narrowed to float, and no curve is attached.
        /// </summary>
        private static StartingPointSolrozo CreateStartingPointSolrozo(double x, double y, bool align)
        {
            var leadIn = new StartingPointInfo
            {
                Type = StartingPointType.BYANGLE,
                Value = 0,
                Align = align,
            };
            var leadOut = new StartingPointInfo()
            {
                Type = StartingPointType.BYANGLE,
                Value = 0,
                Align = align,
            };

            var info = new StartingPoint()
            {
                Location = new PointF((float)x, (float)y),
                LeadIn = leadIn,
                LeadOut = leadOut,
            };
            return new StartingPointSolrozo(info, null, align);
        }

        /// <summary>
        /// Lead-in is fixed at BYLENGTH 5 and lead-out at BYANGLE 0, both without alignment. The
        /// point sits at the curve's start projected to XY and is bound to that curve.
        /// </summary>
        private static StartingPointSolrozo CreateStartingPointSolrozo(ICurve3D curve)
        {
            var leadIn = new StartingPointInfo
            {
                Type = StartingPointType.BYLENGTH,
                Value = 5,
                Align = false,
            };
            var leadOut = new StartingPointInfo()
            {
                Type = StartingPointType.BYANGLE,
                Value = 0,
                Align = false,
            };

            var info = new StartingPoint()
            {
                Location = new PointF((float)curve.StartPoint.X, (float)curve.StartPoint.Y),
                LeadIn = leadIn,
                LeadOut = leadOut,
            };
            return new StartingPointSolrozo(info, curve, false);
        }
    }
}
