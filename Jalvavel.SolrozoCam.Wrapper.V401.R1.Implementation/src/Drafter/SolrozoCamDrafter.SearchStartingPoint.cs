/*
 * Finds, for a part contour, the stored starting point that lies on one of its curves, and emits
 * drafting elements for a part's upper-plane scribings, millings and leadcuts. SearchStartingPoint
 * walks the contour curves in order and stops at the first curve whose start point (or, for a
 * segment, its end point) equals a stored starting point. It then folds lead-in and lead-out
 * settings from later nearby duplicates into the result. The Set methods filter their lists and
 * pass each path to CreateElement with a tooling, a sub-tooling, an optional tool description and
 * a depth. The two static factories build starting points, with BYANGLE 0 lead settings as the
 * default that the duplicate merge treats as unset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter
{
    /// <summary>
    /// Classe responsavel pela atualização do Desenho do Solrozo Cam
    /// </summary>
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {

        /// <summary>
        /// Returns null when the contour has no curves or no curve matches; otherwise the result is
        /// built from the first matching curve only.
        /// </summary>
        StartingPointSolrozo SearchStartingPoint(PartContour partContour, List<StartingPoint> startingPoints, PartContourType partContourType)
        {
            // Each 2D point keeps the position of its source entry, so an index found in
            // startPoints2D also addresses startingPoints.
            List<Point2D> startPoints2D = new List<Point2D>();
            startingPoints.ForEach(delegate (StartingPoint sp) { startPoints2D.Add(new Point2D(sp.Location.X, sp.Location.Y)); });

            StartingPointSolrozo spa = null;
            int index = -1;
            CurveType curveType;
            foreach (var iCurve3D in partContour.Contour.Curves)
            {
                // Reset for each curve so a match found on an earlier curve cannot leak into a
                // later one; curve types other than segment, arc and circle keep -1 and are
                // skipped.
                index = -1;
                curveType = iCurve3D.CurveType;

                switch (curveType)
                {
                    case CurveType.Segment:
                        {
                            Segment3D segment = (Segment3D)iCurve3D;

                            // This uses exact equality on X and Y at the float precision of the
                            // stored starting points, so a point that is off by any further
                            // rounding will not match here. Only the later duplicate merge uses a
                            // tolerance.
                            index = startPoints2D.IndexOf(startPoints2D.Find(p => p.X == (float)segment.StartPoint.X && p.Y == (float)segment.StartPoint.Y));

                            // Only segments fall back to the end point, converted through the 2D
                            // curve; arcs and circles are matched on their start point alone.
                            if (index == -1)
                            {
                                Segment2D segment2D = (Segment2D)iCurve3D.ToCurve2D();
                                index = startPoints2D.IndexOf(startPoints2D.Find(p => p.X == (float)segment2D.EndPoint.X && p.Y == (float)segment2D.EndPoint.Y));
                            }

                            break;
                        }
                    case CurveType.Arc:
                        {
                            Arc3D arc = (Arc3D)iCurve3D;
                            index = startPoints2D.IndexOf(startPoints2D.Find(p => p.X == (float)arc.StartPoint.X && p.Y == (float)arc.StartPoint.Y));

                            break;
                        }
                    case CurveType.Circle:
                        {
                            Circle3D circle = (Circle3D)iCurve3D;
                            index = startPoints2D.IndexOf(startPoints2D.Find(p => p.X == (float)circle.StartPoint.X && p.Y == (float)circle.StartPoint.Y));

                            break;
                        }
                }

                if (index >= 0)
                {
                    // The third argument is true only for Tool contours; the matched curve is
                    // attached to the result.
                    spa = new StartingPointSolrozo(startingPoints[index], iCurve3D, partContourType == PartContourType.Tool);

                    // With a single starting point there is nothing to merge.
                    if (startingPoints.Count > 1)
                    {
                        // Only entries after the matched one are scanned, and each is compared
                        // within 0.01 in both X and Y. A close entry fills lead-in if lead-in is
                        // still BYANGLE 0, otherwise lead-out if that is still BYANGLE 0. For
                        // example, with a match at (10,10) and default leads, an entry at
                        // (10.005,10) with BYLENGTH 5 supplies the lead-in, and a third close
                        // entry then supplies the lead-out.
                        while (++index < startingPoints.Count)
                        {
                            PointF spLocation = spa.Location;
                            PointF location = startingPoints[index].Location;
                            if (Math.Abs(spLocation.X - location.X) < 0.01 &&
                                Math.Abs(spLocation.Y - location.Y) < 0.01)
                            {
                                if (spa.LeadIn.Type == StartingPointType.BYANGLE && spa.LeadIn.Value == 0)
                                {
                                    spa.LeadIn.Type = startingPoints[index].LeadIn.Type;
                                    spa.LeadIn.Value = startingPoints[index].LeadIn.Value;
                                }
                                else if (spa.LeadOut.Type == StartingPointType.BYANGLE && spa.LeadOut.Value == 0)
                                {
                                    spa.LeadOut.Type = startingPoints[index].LeadOut.Type;
                                    spa.LeadOut.Value = startingPoints[index].LeadOut.Value;
                                }
                            }
                        }
                    }

                    // Stops at the first matching curve, so later curves are never searched even
                    // if they also match.
                    break;
                }
            }

            return spa;
        }

        /// <summary>
        /// A null or empty list draws nothing; only upper-plane scribings are drawn, as Mark/Cut
        /// with their tool description.
        /// </summary>
        void SetPartScribing(IContext context, List<PartScribing> partScribings)
        {
            if (partScribings != null && partScribings.Count > 0)
            {
                foreach (var iPartScribing in partScribings)
                {
                    if (iPartScribing.Plane == PartPlane.Upper)
                        CreateElement(context, iPartScribing.Path.Curves, SolrozoCamDrafterConstants.Tooling.Mark, SolrozoCamDrafterConstants.SubTooling.Cut, 0.0, null, iPartScribing.ToolDescription);
                }
            }
        }

        /// <summary>
        /// Only upper-plane millings that are not Deleted and have a non-empty tool description
        /// produce an element; LABEL millings use the LINE sub-tooling, all others Cut, and both
        /// pass the milling depth. The thickness parameter is not read here.
        /// </summary>
        void SetPartMillings(IContext context, List<PartMilling> partMillings, double thickness)
        {
            if (partMillings != null && partMillings.Count > 0)
            {
                foreach (var item in partMillings)
                {
                    if (item.Plane == PartPlane.Upper)
                    {
                        if (!item.Status.Equals(ToolingStatus.Deleted))
                        {
                            // A null or empty tool description yields no element for this milling.
                            if (string.IsNullOrEmpty(item.ToolDescription))
                            {
                            }
                            else if (item.Type == PartMillingType.LABEL)
                            {
                                CreateElement(context, item.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.LINE, 0.0, null, item.ToolDescription, item.Depth);
                            }
                            else
                            {
                                CreateElement(context, item.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.Cut, 0.0, null, item.ToolDescription, item.Depth);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Leadcuts are drawn as MILL/Cut with no tool description and depth 0.0.
        /// </summary>
        void SetPartLeadcut(IContext context, List<PartLeadcut> partLeadcuts)
        {
            if (partLeadcuts != null && partLeadcuts.Count > 0)
            {
                foreach (var item in partLeadcuts)
                {
                    if (item.Plane == PartPlane.Upper)
                    {
                        StartingPointSolrozo startingPointSolrozo = null;
                        TransformType leadInType = TransformType.Auto;

                        // A closed path, checked with a 1E-06 tolerance, gets no starting point
                        // and an Auto lead-in. An open path is started at its own start point with
                        // a Neutral lead-in.
                        if (!item.Path.IsClosed(1E-06))
                        {
                            startingPointSolrozo = SolrozoCamDrafter.CreateStartingPoint(item.Path.StartPoint.X, item.Path.StartPoint.Y, false);
                            leadInType = TransformType.Neutral;
                        }

                        CreateElement(context, item.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL, SolrozoCamDrafterConstants.SubTooling.Cut, 0.0, null, null, 0.0, startingPointSolrozo, leadInType);
                    }
                }
            }
        }

        /// <summary>
        /// Both leads are BYANGLE 0, the same values SearchStartingPoint treats as unset, so
        /// duplicates can overwrite them. No curve is attached, and the coordinates are narrowed to
        /// float.
        /// </summary>
        static StartingPointSolrozo CreateStartingPoint(double x, double y, bool align)
        {
            StartingPointInfo startingPointInfo = new StartingPointInfo()
            {
                Type = StartingPointType.BYANGLE,
                Value = 0.0,
                Align = align
            };
            StartingPointInfo startingPointInfo2 = new StartingPointInfo()
            {
                Type = StartingPointType.BYANGLE,
                Value = 0.0,
                Align = align
            };
            return new StartingPointSolrozo(new StartingPoint
            {
                Location = new System.Drawing.PointF((float)x, (float)y),
                LeadIn = startingPointInfo,
                LeadOut = startingPointInfo2
            }, null, align);
        }

        /// <summary>
        /// Places the point at the curve's start with a lead-in of BYLENGTH 5.0 and a default
        /// BYANGLE 0 lead-out. The curve is attached and the third argument is false.
        /// </summary>
        static StartingPointSolrozo CreateFirstStartingPointOutside(ICurve3D curve3D)
        {
            StartingPointInfo startingPointInfo = new StartingPointInfo()
            {
                Type = StartingPointType.BYLENGTH,
                Value = 5.0,
                Align = false
            };
            StartingPointInfo startingPointInfo2 = new StartingPointInfo()
            {
                Type = StartingPointType.BYANGLE,
                Value = 0.0,
                Align = false
            };
            return new StartingPointSolrozo(new StartingPoint
            {
                Location = new System.Drawing.PointF((float)curve3D.StartPoint.X, (float)curve3D.StartPoint.Y),
                LeadIn = startingPointInfo,
                LeadOut = startingPointInfo2
            }, curve3D, false);
        }
    }
}
