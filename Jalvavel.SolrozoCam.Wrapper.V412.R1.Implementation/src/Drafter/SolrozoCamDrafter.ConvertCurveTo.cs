/*
 * Converts part geometry into drafter profiles and starting points. The contour converter matches
 * a contour's curves against the supplied start points by their X/Y position. Scribing, milling
 * and lead-cut paths are each filtered to the top plane and passed to NewProfile with their
 * tooling, sub-tooling, depth and section choice. The two static overloads build starting points
 * with fixed lead-in and lead-out settings for lead-cut paths and single curves.
 */
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;

using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Drawing;
using System.Security.Cryptography;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Returns a starting point for the first contour curve whose start point equals one of the
        /// given start points, or null if no curve matches. Curve types other than Segment, Arc and
        /// Circle are never matched.
        /// </summary>
        private StartingPointSolrozo ConvertCurveTo(PartContour contour, List<StartingPoint> startPoints, PartContourType type)
        {
            StartingPointSolrozo solvevan = null;




            var startPoints2D = new List<Point2D>();
            // Each start point's location is copied into a 2D point so the curve start points can
            // be compared by X and Y only.
            startPoints.ForEach(p => startPoints2D.Add(new Point2D(p.Location.X, p.Location.Y)));
            foreach (var curve in contour.Contour.Curves)
            {
                var spIndex = -1;
                switch (curve.CurveType)
                {
                    case CurveType.Segment:
                        {
                            var segment = (ValvoNia.Cad.Geometry.Geometry3D.Segment3D)curve;
                            // Exact X/Y equality at the float precision of the start points, with
                            // no tolerance; the 0.01 tolerance applies only to the later merge step.
                            spIndex = startPoints2D.IndexOf(startPoints2D.Find(sp => sp.X == (float)((Point2D)curve.StartPoint).X && sp.Y == (float)((Point2D)curve.StartPoint).Y));

                            // If the 3D segment's start point does not match, the segment's 2D
                            // conversion gets a second chance. Arcs and circles get only the
                            // direct check.
                            if (spIndex == -1)
                            {
                                var segment2D = (ValvoNia.Cad.Geometry.Geometry2D.Segment2D)curve.ToCurve2D();
                                spIndex = startPoints2D.IndexOf(startPoints2D.Find(sp => sp.X == (float)((Point2D)segment2D.StartPoint).X && sp.Y == (float)((Point2D)segment2D.StartPoint).Y));
                            }

                            break;
                        }
                    case CurveType.Arc:
                        {
                            var arc = (Arc3D)curve;
                            spIndex = startPoints2D.IndexOf(startPoints2D.Find(sp => sp.X == (float)((Point2D)curve.StartPoint).X && sp.Y == (float)((Point2D)curve.StartPoint).Y));
                            break;
                        }
                    case CurveType.Circle:
                        {
                            var circle = (Circle3D)curve;
                            spIndex = startPoints2D.IndexOf(startPoints2D.Find(sp => sp.X == (float)((Point2D)curve.StartPoint).X && sp.Y == (float)((Point2D)curve.StartPoint).Y));
                            break;
                        }
                }
                if (spIndex >= 0)
                {
                    // The outline flag is true only for outline contours, so other contour types
                    // get false here.
                    solvevan = new StartingPointSolrozo(startPoints[spIndex], curve, type == PartContourType.Outline);
                    //If more stating points are available, add all the leadIn & LeadOut info not defined to the first starting point
                    if (startPoints.Count > 1)
                    {
                        // Only start points after the matched index are scanned, so earlier
                        // duplicates are never merged.
                        while (++spIndex < startPoints.Count)
                        {
                            var loc = solvevan.Location;
                            // Coinciding points are compared within 0.01 on both axes against the
                            // built starting point's location.
                            if (Math.Abs(loc.Y - startPoints[spIndex].Location.Y) < 0.01 &&
                                Math.Abs(loc.X - startPoints[spIndex].Location.X) < 0.01)
                            {
                                // A BYANGLE lead with value 0 counts as undefined. A coinciding
                                // point fills the lead-in first and, once the lead-in is set, the
                                // lead-out. For example, with points 0, 1 and 2 all at (10,5),
                                // point 1's lead-in is copied, and point 2's lead-out is copied if
                                // point 1 left the lead-in other than BYANGLE 0.
                                if (solvevan.LeadIn.Type == StartingPointType.BYANGLE && solvevan.LeadIn.Value == 0)
                                {
                                    solvevan.LeadIn.Type = startPoints[spIndex].LeadIn.Type;
                                    solvevan.LeadIn.Value = startPoints[spIndex].LeadIn.Value;
                                }
                                else if (solvevan.LeadOut.Type == StartingPointType.BYANGLE && solvevan.LeadOut.Value == 0)
                                {
                                    solvevan.LeadOut.Type = startPoints[spIndex].LeadOut.Type;
                                    solvevan.LeadOut.Value = startPoints[spIndex].LeadOut.Value;
                                }
                            }
                        }
                    }
                    // Stops at the first matching curve, so later curves in the contour are not
                    // checked.
                    break;
                }
            }
            return solvevan;
        }

        /// <summary>
        /// Each top-plane scribe becomes a Mark/LINE profile with depth 0, its tool description, no
        /// starting point and an Auto section. Scribes on other planes, and null or empty lists,
        /// produce nothing.
        /// </summary>
        private void ConvertGeometriesScribing(IContext context, List<PartScribing> partScribers)
        {
            if (partScribers != null && partScribers.Count > 0)
            {
                foreach (var scribe in partScribers)
                {
                    if (scribe.Plane == PartPlane.Top)
                    {
                        NewProfile(context, scribe.Path.Curves, Tooling.Mark, SubTooling.LINE, 0, null, scribe.ToolDescription, 0, null, sections.Auto, null);
                    }
                }
            }
        }

        /// <summary>
        /// Emits one MILL profile per top-plane milling that is not Old and has a tool description,
        /// using the milling's depth.
        /// </summary>
        private void ConvertGeometriesMilling(IContext context, List<PartMilling> partMill, double thickness)
        {
            if (partMill != null && partMill.Count > 0)
            {
                foreach (var mill in partMill)
                {
                    if (mill.Plane != PartPlane.Top)
                    {
                        continue;
                    }
                    if (mill.Status == ToolingStatus.Old)
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(mill.ToolDescription))
                    {
                        // LABEL millings use the MACRO sub-tooling, and every other milling type
                        // uses LINE.
                        if (mill.Type == PartMillingType.LABEL)
                        {
                            NewProfile(context, mill.Path.Curves, Tooling.MILL, SubTooling.MACRO, 0, null, mill.ToolDescription, mill.Depth, null, sections.Auto, null);
                        }
                        else
                        {
                            NewProfile(context, mill.Path.Curves, Tooling.MILL, SubTooling.LINE, 0, null, mill.ToolDescription, mill.Depth, null, sections.Auto, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closed lead-cut paths get no starting point and an Auto section. Open paths start at
        /// their own first point with zero by-angle leads and a Neutral section.
        /// </summary>
        private void ConvertGeometriesLeadcut(IContext context, List<PartLeadcut> partLcut)
        {
            StartingPointSolrozo sp = null;
            sections lt;
            if (partLcut != null && partLcut.Count > 0)
            {
                foreach (var lcut in partLcut)
                {
                    // The reset keeps an open path's starting point from carrying over to a later
                    // closed path.
                    sp = null;
                    if (lcut.Plane != PartPlane.Top)
                    {
                        continue;
                    }
                    lt = sections.Auto;
                    if (!lcut.Path.IsClosed())
                    {
                        sp = ConvertGeometriesLeadcut(lcut.Path.StartPoint.X, lcut.Path.StartPoint.Y, false);
                        lt = sections.Neutral;
                    }
                    NewProfile(context, lcut.Path.Curves, Tooling.MILL, SubTooling.LINE, 0, null, null, 0, sp, lt, null);
                }
            }

        }

        /// <summary>
        /// Both leads are BYANGLE with value 0, and the align flag sets both leads' Align and the
        /// starting point's third constructor argument. No curve is attached.
        /// </summary>
        private static StartingPointSolrozo ConvertGeometriesLeadcut(double x, double y, bool align)
        {
            StartingPointInfo lIn = new StartingPointInfo() { Type = StartingPointType.BYANGLE, Value = 0, Align = align };
            StartingPointInfo lOut = new StartingPointInfo() { Type = StartingPointType.BYANGLE, Value = 0, Align = align };
            // Coordinates are narrowed to float for PointF.
            return new StartingPointSolrozo(new StartingPoint() { Location = new PointF((float)x, (float)y), LeadIn = lIn, LeadOut = lOut }, (ICurve3D)null, align);
        }

        /// <summary>
        /// Builds a starting point at the curve's start, with a BYLENGTH lead-in of 5, a zero
        /// BYANGLE lead-out and no alignment. The curve is attached to the starting point.
        /// </summary>
        private static StartingPointSolrozo ConvertGeometriesLeadcut(ICurve3D segment)
        {
            StartingPointInfo lIn = new StartingPointInfo() { Type = StartingPointType.BYLENGTH, Value = 5, Align = false };
            StartingPointInfo lOut = new StartingPointInfo() { Type = StartingPointType.BYANGLE, Value = 0, Align = false };
            return new StartingPointSolrozo(new StartingPoint() { Location = new PointF((float)segment.StartPoint.X, (float)segment.StartPoint.Y), LeadIn = lIn, LeadOut = lOut }, segment, false);
        }
    }
}
