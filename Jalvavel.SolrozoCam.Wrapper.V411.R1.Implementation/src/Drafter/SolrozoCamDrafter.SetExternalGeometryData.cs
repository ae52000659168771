/*
 * Draws machining geometry for a part. Contour curves are matched against a list of starting
 * points to build one start entry, and scribing, milling and lead-cut paths are each sent to
 * AddSingleProfile with the tooling and sub-tooling the code picks for them. Two static helpers
 * build start entries from coordinates or a curve, with fixed lead-in and lead-out settings.
 * SetLeadcutData uses CreateStartingPoint for open paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;
using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter
    {
        #region Functions

        /// <summary>
        /// Walks the contour curves in order and returns a start entry for the first curve whose
        /// key point equals one of the given starting points, or null when none match. The third
        /// constructor argument is true only for Inline contours.
        /// </summary>
        private StartingPointSolrozo SetExternalGeometryData(PartContour partContour, List<StartingPoint> startingPoints, PartContourType componentBlockType)
        {
            StartingPointSolrozo startingPointSolrozo = null;

            // Only X and Y are kept, so the lookups below compare in the plane. Each position in
            // this list matches the same position in startingPoints, so an index found here also
            // selects the original entry.
            var startingPoints2D = new List<Point2D>();
            startingPoints.ForEach(sp => startingPoints2D.Add(new Point2D(sp.Location.X, sp.Location.Y)));

            foreach (var curve in partContour.Contour.Curves)
            {
                // -1 means no match. Curve types other than the three below keep it, so they are
                // never picked.
                var index = -1;
                switch (curve.CurveType)
                {
                    case CurveType.Segment:
                        Segment3D segment = (Segment3D)curve;
                        // Find returns the first point in list order that compares equal, so when
                        // starting points repeat, the earliest one wins.
                        index = startingPoints2D.IndexOf(startingPoints2D.Find(sp => sp == segment.StartPoint));
                        // If the segment's own start point gives no match, it is turned into a 2D
                        // segment and its start point is tried instead.
                        if (index == -1)
                        {
                            Segment2D segment2D = (Segment2D)segment.ToCurve2D();
                            index = startingPoints2D.IndexOf(startingPoints2D.Find(sp => sp == segment2D.StartPoint));
                        }
                        break;

                    case CurveType.Arc:
                        Arc3D arc = (Arc3D)curve;
                        index = startingPoints2D.IndexOf(startingPoints2D.Find(sp => sp == arc.StartPoint));
                        break;
                    case CurveType.Circle:
                        Circle3D circle = (Circle3D)curve;
                        // A circle has no start point in this code, so it is matched by its
                        // centre.
                        index = startingPoints2D.IndexOf(startingPoints2D.Find(sp => sp == circle.Center));
                        break;
                    
                }

                if (index >= 0)
                {
                    startingPointSolrozo = new StartingPointSolrozo(startingPoints[index], curve, componentBlockType == PartContourType.Inline);
                    // Later entries at the same spot can fill lead settings that are still at the
                    // BYANGLE 0 default.
                    if (startingPoints.Count > 1)
                    {
                        // Only entries after the matched index are checked. For example, with a
                        // match at index 1 of 3, only index 2 is compared.
                        while ((index = index + 1) < startingPoints.Count)
                        {
                            var location = startingPointSolrozo.Location;
                            // Points count as the same spot when X and Y each differ by less than
                            // 0.01.
                            if (Math.Abs(location.X - startingPoints[index].Location.X) < 0.01 && Math.Abs(location.Y - startingPoints[index].Location.Y) < 0.01)
                            {
                                // Each later matching entry fills at most one slot. The lead-in is
                                // filled first, and the lead-out only once the lead-in is no
                                // longer BYANGLE 0.
                                if(startingPointSolrozo.LeadIn.Type == StartingPointType.BYANGLE && startingPointSolrozo.LeadIn.Value ==0)
                                {
                                    startingPointSolrozo.LeadIn.Type = startingPoints[index].LeadIn.Type;
                                    startingPointSolrozo.LeadIn.Value = startingPoints[index].LeadIn.Value;
                                }
                                else if(startingPointSolrozo.LeadOut.Type == StartingPointType.BYANGLE && startingPointSolrozo.LeadOut.Value == 0)
                                {
                                    startingPointSolrozo.LeadOut.Type = startingPoints[index].LeadOut.Type;
                                    startingPointSolrozo.LeadOut.Value = startingPoints[index].LeadOut.Value;
                                }
                            }
                        }
                    }
                    // Stops at the first matching curve, so later curves are never looked at.
                    break;
                }
            }

            return startingPointSolrozo;
        }

        /// TOOLINGS
        private void SetScribingData(IContext context, List<PartScribing> scribingList)
        {
            // A null or empty list adds nothing.
            if (!(scribingList == null || scribingList.Count <=0))
            {
                foreach (var sc in scribingList)
                {
                    // Only scribings on the outer plane are drawn. They use Mark tooling with LINE
                    // sub-tooling and a depth of 0.
                    if (sc.Plane == PartPlane.Outer)
                    {
                        AddSingleProfile(context, sc.Path.Curves, SolrozoCamDrafterConstants.Tooling.Mark, SolrozoCamDrafterConstants.SubTooling.LINE,
                            0, null, sc.ToolDescription, 0, null, JoiningStyle.Auto, null);
                    }
                }
            }
        }


        /// TOOLINGS
        private void SetMillingData(IContext context, List<PartMilling> millingList, double pierceThickness)
        {
            if (!(millingList == null || millingList.Count <= 0))
            {
                foreach (var mi in millingList)
                {
                    // A milling is skipped if it has no tool description, is not on the outer
                    // plane, or has Old status.
                    if (!string.IsNullOrEmpty(mi.ToolDescription) && mi.Plane == PartPlane.Outer && mi.Status != ToolingStatus.Old)
                    {
                        // LABEL millings use MACRO sub-tooling, and all other types use LINE. Both
                        // pass the milling's depth.
                        if (mi.Type == PartMillingType.LABEL)
                        {
                            AddSingleProfile(context, mi.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.MACRO,
                                0, null, mi.ToolDescription, mi.Depth, null, JoiningStyle.Auto, null);
                        }
                        else
                        {
                            AddSingleProfile(context, mi.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL,
                                SolrozoCamDrafterConstants.SubTooling.LINE,
                                0, null, mi.ToolDescription, mi.Depth, null, JoiningStyle.Auto, null);
                        }
                    }
                }
            }
        }

        private void SetLeadcutData(IContext context, List<PartLeadcut> leadcutList)
        {
            if (!(leadcutList == null || leadcutList.Count <= 0))
            {
                foreach (var le in leadcutList)
                {
                    StartingPointSolrozo startingPoint = null;

                    // Lead-cuts that are not on the outer plane are skipped.
                    if (le.Plane != PartPlane.Outer)
                    {
                        continue;
                    }

                    JoiningStyle side = JoiningStyle.Auto;

                    // An open path gets a start entry at its first point and Neutral joining. A
                    // closed path keeps a null start entry and Auto joining.
                    if (!le.Path.IsClosed())
                    {
                        // The false argument turns off alignment on both lead settings.
                        startingPoint = CreateStartingPoint(le.Path.StartPoint.X, le.Path.StartPoint.Y, false);
                        side = JoiningStyle.Neutral;
                    }

                    AddSingleProfile(context, le.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.LINE, 0, null, null, 0, startingPoint, side, null);
                }
            }
        }

        #endregion Functions



        /// <summary>
        /// Creates a starting-point.
        /// </summary>
        /// <param name="X">X coordinate of the new starting-point</param>
        /// <param name="Y">Y coordinate of the new starting-point</param>
        /// <param name="align">this argument determines if alignment will be applied</param>
        private static StartingPointSolrozo CreateStartingPoint(double X, double Y, bool align)
        {
            // Lead-in and lead-out both start as BYANGLE with value 0. This is the state that
            // SetExternalGeometryData treats as unset and may overwrite.
            StartingPointInfo leadIn = new StartingPointInfo()
            {
                Type = StartingPointType.BYANGLE,
                Value = 0,
                Align = align
            };

            StartingPointInfo leadOut = new StartingPointInfo()
            {
                Type = StartingPointType.BYANGLE,
                Value = 0,
                Align = align
            };

            // The double coordinates are narrowed to float for the PointF location.
            var startPoint = new StartingPoint()
            {
                Location = new PointF((float)X, (float)Y),
                LeadIn = leadIn,
                LeadOut = leadOut
            };

            // No curve is attached to this entry, and the align flag is passed on.
            return new StartingPointSolrozo(startPoint, null, align);
        }

        /// <summary>
        /// Builds an unaligned start entry at the curve's start point and keeps the curve on it.
        /// The curve's start point is cast to a 2D point to read X and Y.
        /// </summary>
        private static StartingPointSolrozo CreateRecutEndPoint(ValvoNia.Cad.Geometry.Geometry3D.ICurve3D curve)
        {
            StartingPointInfo leadOut = new StartingPointInfo()
            {
                Type = StartingPointType.BYLENGTH,
                Value = 5,
                Align = false
            };

            StartingPointInfo leadIn = new StartingPointInfo()
            {
                Type = StartingPointType.BYANGLE,
                Value = 0,
                Align = false
            };

            var startPoint = new StartingPoint()
            {
                Location = new PointF((float)((ValvoNia.Cad.Geometry.Geometry2D.Point2D)curve.StartPoint).X, (float)((ValvoNia.Cad.Geometry.Geometry2D.Point2D)curve.StartPoint).Y),
                LeadIn = leadOut,
                LeadOut = leadIn
            };

            return new StartingPointSolrozo(startPoint, curve, false);
        }

    }
}
