/*
 * Matches a part contour against its list of starting points and draws scribing, milling and
 * leadcut toolings that lie on the outer plane through DrawCurve. GetLeadIn walks the contour
 * curves in order and stops at the first curve that lies on a starting point within 0.01. It
 * builds the result from that point and fills unset lead-in or lead-out values from later points
 * at the same location. The two GetStartingPoint overloads build default starting points, and
 * ProcessLeadcuts uses the coordinate overload for open leadcut paths.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base;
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
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Returns null when no Segment, Arc or Circle curve matches any starting point, which
        /// includes an empty starting-point list.
        /// </summary>
        private StartingPointSolrozo GetLeadIn(PartContour partContour, List<StartingPoint> partStartingPoints, PartContourType partContourType)
        {
            StartingPointSolrozo val = null;
            List<Point2D> startPoints2D = new List<Point2D>();
            // startPoints2D keeps the same order as partStartingPoints, so an index found in it
            // picks the matching StartingPoint further down.
            partStartingPoints.ForEach(startingPoint => startPoints2D.Add(new Point2D(startingPoint.Location.X, startingPoint.Location.Y)));

            foreach (ICurve3D current in ((Path<ICurve3D>)partContour.Contour).Curves)
            {
                int index = -1;
                switch (current.CurveType)
                {
                    case CurveType.Segment:
                        {
                            Segment3D segment3D = (Segment3D)current;
                            // Find returns the first point whose X and Y each differ from the
                            // segment start by less than 0.01, and IndexOf turns it back into a
                            // list position, or -1.
                            index = startPoints2D.IndexOf(startPoints2D.Find(item =>
                                Math.Abs(item.X - segment3D.StartPoint.X) < 0.01 &&
                                Math.Abs(item.Y - segment3D.StartPoint.Y) < 0.01));
                            // A match at the segment start wins, and the projection test below
                            // runs only when no start point matches.
                            if (index != -1)
                            {
                                break;
                            }

                            Segment2D segment2D = (Segment2D)current.ToCurve2D();
                            index = startPoints2D.IndexOf(startPoints2D.Find(item =>
                            {
                                double dx = segment2D.EndPoint.X - segment2D.StartPoint.X;
                                double dy = segment2D.EndPoint.Y - segment2D.StartPoint.Y;
                                double lengthSquared = dx * dx + dy * dy;
                                // A zero-length segment has no direction to project onto, so it is
                                // rejected rather than dividing by zero.
                                if (lengthSquared <= 0.0)
                                {
                                    return false;
                                }

                                // t is the position of the point's perpendicular foot along the
                                // segment. For a segment from (0,0) to (10,0) and the point
                                // (4,0.005), t = 40/100 = 0.4, the foot is (4,0) and the distance
                                // 0.005 is a match. For the point (12,0), t = 1.2 and it is
                                // rejected.
                                double t = ((item.X - segment2D.StartPoint.X) * dx + (item.Y - segment2D.StartPoint.Y) * dy) / lengthSquared;
                                if (t < 0.0 || t > 1.0)
                                {
                                    return false;
                                }

                                double distanceX = segment2D.StartPoint.X + t * dx - item.X;
                                double distanceY = segment2D.StartPoint.Y + t * dy - item.Y;
                                return Math.Sqrt(distanceX * distanceX + distanceY * distanceY) < 0.01;
                            }));
                            break;
                        }
                    case CurveType.Arc:
                        {
                            Arc3D arc3D = (Arc3D)current;
                            // Arcs and circles match only at their start point. A starting point
                            // lying inside an arc is not found.
                            index = startPoints2D.IndexOf(startPoints2D.Find(item =>
                                Math.Abs(item.X - arc3D.StartPoint.X) < 0.01 &&
                                Math.Abs(item.Y - arc3D.StartPoint.Y) < 0.01));
                            break;
                        }
                    case CurveType.Circle:
                        {
                            Circle3D circle = (Circle3D)current;
                            index = startPoints2D.IndexOf(startPoints2D.Find(item =>
                                Math.Abs(item.X - circle.StartPoint.X) < 0.01 &&
                                Math.Abs(item.Y - circle.StartPoint.Y) < 0.01));
                            break;
                        }
                    default:
                        {
                            // Inside the switch, continue moves the foreach to the next curve, so
                            // other curve types are never matched.
                            continue;
                        }
                }

                if (index < 0)
                {
                    continue;
                }

                // The third argument is true only for Outline contours.
                val = new StartingPointSolrozo(partStartingPoints[index], current, partContourType == PartContourType.Outline);
                if (partStartingPoints.Count > 1)
                {
                    // Only points after the matched index are scanned. Each one that sits within
                    // 0.01 of the result's location can supply lead settings.
                    while (++index < partStartingPoints.Count)
                    {
                        PointF location = val.Location;
                        if (!(Math.Abs(location.X - partStartingPoints[index].Location.X) < 0.01) || !(Math.Abs(location.Y - partStartingPoints[index].Location.Y) < 0.01))
                        {
                            continue;
                        }

                        // A BYANGLE lead with value 0 counts as unset. The first later duplicate
                        // fills the lead-in, and because of the continue that same duplicate never
                        // fills the lead-out. For example, with three points at one spot, the
                        // second point supplies the lead-in and the third supplies the lead-out.
                        if (val.LeadIn.Type == StartingPointType.BYANGLE && val.LeadIn.Value == 0.0)
                        {
                            val.LeadIn.Type = partStartingPoints[index].LeadIn.Type;
                            val.LeadIn.Value = partStartingPoints[index].LeadIn.Value;
                            continue;
                        }

                        if (val.LeadOut.Type == StartingPointType.BYANGLE && val.LeadOut.Value == 0.0)
                        {
                            val.LeadOut.Type = partStartingPoints[index].LeadOut.Type;
                            val.LeadOut.Value = partStartingPoints[index].LeadOut.Value;
                        }
                    }
                }

                // Only the first matching curve is used, and later curves are not examined.
                break;
            }

            return val;
        }

        /// <summary>
        /// Scribings on the outer plane are drawn as Mark/Cut with zero depth, no starting point
        /// and automatic compensation. A null or empty list draws nothing.
        /// </summary>
        private void ProcessScribings(IContext context, List<PartScribing> partScribings)
        {
            if (partScribings == null || partScribings.Count <= 0)
            {
                return;
            }

            foreach (PartScribing partScribing in partScribings)
            {
                if (((PartTooling)partScribing).Plane == PartPlane.Outer)
                {
                    DrawCurve(context, ((Path<ICurve3D>)partScribing.Path).Curves, SolrozoCamDrafterConstants.Tooling.Mark, SolrozoCamDrafterConstants.SubTooling.Cut, 0.0, null, partScribing.ToolDescription, 0.0, null, CompensationSide.Auto);
                }
            }
        }

        /// <summary>
        /// Skips millings that are not on the outer plane, that are DISABLED, or that have no tool
        /// description. Circular millings are drawn with the LINE subtooling and all others with
        /// Cut, passing the milling depth.
        /// </summary>
        private void ProcessMillings(IContext context, List<PartMilling> partMillings, double angle)
        {
            if (partMillings == null || partMillings.Count <= 0)
            {
                return;
            }

            foreach (PartMilling item in partMillings)
            {
                if (((PartTooling)item).Plane != PartPlane.Outer || ((PartTooling)item).Status == ToolingStatus.DISABLED)
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(item.ToolDescription))
                {
                    if (item.Type == PartMillingType.Circular)
                    {
                        DrawCurve(context, ((Path<ICurve3D>)item.Path).Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.LINE, 0.0, null, item.ToolDescription, item.Depth, null, CompensationSide.Auto);
                    }
                    else
                    {
                        DrawCurve(context, ((Path<ICurve3D>)item.Path).Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.Cut, 0.0, null, item.ToolDescription, item.Depth, null, CompensationSide.Auto);
                    }
                }
            }
        }

        /// <summary>
        /// Closed leadcut paths, checked with a 1E-06 tolerance, are drawn with no starting point
        /// and Auto compensation. Open paths get a default starting point at their start with
        /// Neutral compensation.
        /// </summary>
        private void ProcessLeadcuts(IContext context, List<PartLeadcut> partLeadcuts)
        {
            StartingPointSolrozo val = null;
            CompensationSide direction = CompensationSide.Auto;
            if (partLeadcuts == null || partLeadcuts.Count <= 0)
            {
                return;
            }

            foreach (PartLeadcut item in partLeadcuts)
            {
                // val and direction are reset on every pass so that an open path's starting point
                // and Neutral side do not carry over to the next leadcut.
                val = null;
                if (((PartTooling)item).Plane != PartPlane.Outer)
                {
                    continue;
                }

                direction = CompensationSide.Auto;
                if (!((Path<ICurve3D>)item.Path).IsClosed(1E-06))
                {
                    // Alignment is off, so the zero-angle lead-in and lead-out are left unaligned.
                    val = GetStartingPoint(((Point2D)item.Path.StartPoint).X, ((Point2D)item.Path.StartPoint).Y, bAlign: false);
                    direction = CompensationSide.Neutral;
                }

                DrawCurve(context, ((Path<ICurve3D>)item.Path).Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.Cut, 0.0, null, null, 0.0, val, direction);
            }
        }

        /// <summary>
        /// Both leads are BYANGLE with value 0, the same state that GetLeadIn treats as unset. The
        /// coordinates are narrowed to float, and no curve is attached.
        /// </summary>
        private static StartingPointSolrozo GetStartingPoint(double x, double y, bool bAlign)
        {
            StartingPointInfo leadIn = new StartingPointInfo
            {
                Type = StartingPointType.BYANGLE,
                Value = 0.0,
                Align = bAlign
            };
            StartingPointInfo leadOut = new StartingPointInfo
            {
                Type = StartingPointType.BYANGLE,
                Value = 0.0,
                Align = bAlign
            };
            StartingPoint partStartingPoint = new StartingPoint
            {
                Location = new PointF((float)x, (float)y),
                LeadIn = leadIn,
                LeadOut = leadOut
            };
            return new StartingPointSolrozo(partStartingPoint, null, bAlign);
        }

        /// <summary>
        /// Places a starting point at the curve's start, projected to X and Y, with a 5.0 by-length
        /// lead-in, a zero-angle lead-out and alignment off.
        /// </summary>
        private static StartingPointSolrozo GetStartingPoint(ICurve3D curve)
        {
            StartingPointInfo leadIn = new StartingPointInfo
            {
                Type = StartingPointType.BYLENGTH,
                Value = 5.0,
                Align = false
            };
            StartingPointInfo leadOut = new StartingPointInfo
            {
                Type = StartingPointType.BYANGLE,
                Value = 0.0,
                Align = false
            };
            StartingPoint partStartingPoint = new StartingPoint
            {
                Location = new PointF((float)((Point2D)curve.StartPoint).X, (float)((Point2D)curve.StartPoint).Y),
                LeadIn = leadIn,
                LeadOut = leadOut
            };
            // Unlike the coordinate overload, this one attaches the curve and passes false
            // regardless of any alignment setting.
            return new StartingPointSolrozo(partStartingPoint, curve, false);
        }
    }
}
