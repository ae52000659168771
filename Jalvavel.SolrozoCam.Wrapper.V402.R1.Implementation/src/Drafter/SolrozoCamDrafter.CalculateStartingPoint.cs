/*
 * Resolves the starting point of a machined contour and turns a part's top-plane scribings,
 * millings and leadcuts into DraftCurves calls. The contour's curves are walked in order, and each
 * curve's 2D end point or start point is matched against the supplied starting points. The first
 * curve that matches supplies the result. Later starting points at nearly the same spot then fill
 * in any lead-in or lead-out still left at a zero angle. Open leadcut paths get a starting line
 * built at their first point, with zero-angle leads and a neutral machining side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;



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

using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter
{
    #region Public Classes

    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        #region Private methods :StartingPoint and StartingLine

        /// <summary>
        /// Re-build the starting point calculated.
        /// </summary>
        /// <param name="profilePath">The path of the profile side.</param>
        /// <param name="startingPoints">The list of the starting points.</param>
        /// <param name="machiningSide">The machining side.</param>
        private StartingPointSolrozo CalculateStartingPoint(PartContour profilePath, List<StartingPoint> startingPoints, PartContourType machiningSide)
        {
            // Stays default when no curve matches any starting point, and that default is what the
            // caller receives.
            StartingPointSolrozo startingPointSolrozo = default;
            var index = 0;

            // Built in the same order as startingPoints, so an index found in this list addresses
            // the matching original starting point.
            var startingPoints2D = new List<Point2D>();
            startingPoints.ForEach((startingPoint) => { startingPoints2D.Add(new Point2D(startingPoint.Location.X, startingPoint.Location.Y)); });

            //Now re-buid the starting points.
            var curves = profilePath.Contour.Curves;
            foreach (var curve in curves)
            {
                // Reset for each curve so a previous curve's result can't carry over; -1 means
                // this curve has no match.
                index = -1;
                var curveType = curve.CurveType;
                switch (curveType)
                {
                    case CurveType.Segment:
                        {
                            // Matching uses Point2D equality on the exact coordinates, unlike the
                            // 0.01 tolerance used for duplicates below. A segment is tried first
                            // by its end point and only then by its start point.
                            index = startingPoints2D.IndexOf(startingPoints2D.Find(point => point == ((Segment3D)curve).ToCurve2D().EndPoint));
                            if (index == -1) { index = startingPoints2D.IndexOf(startingPoints2D.Find(point => point == ((Segment3D)curve).ToCurve2D().StartPoint)); }
                            break;
                        }
                    case CurveType.Arc:
                        {
                            // Arcs are matched on their end point only; an arc whose start point
                            // alone coincides with a starting point is not taken.
                            index = startingPoints2D.IndexOf(startingPoints2D.Find(point => point == ((Arc3D)curve).ToCurve2D().EndPoint));
                            break;
                        }
                    case CurveType.Circle:
                        {
                            // Circles are matched on their start point.
                            index = startingPoints2D.IndexOf(startingPoints2D.Find(point => point == ((Circle3D)curve).ToCurve2D().StartPoint));
                            break;
                        }
                    // Any other curve type leaves index at -1, so that curve is skipped and the
                    // walk goes on to the next one.
                    default: { break; }
                }
                if (index >= 0)
                {
                    // The contour is treated as external only for PartContourType.Outline; every
                    // other side goes in as internal.
                    startingPointSolrozo = new StartingPointSolrozo(startingPoints[index], curve, machiningSide == PartContourType.Outline);
                    // With a single starting point there are no duplicates to merge, so the walk
                    // stops at this first match.
                    if (startingPoints.Count <= 1) { break; }
                    // Only entries after the matched one are scanned, because Find returned the
                    // first exact match.
                    while ((index=index+1) < startingPoints.Count)
                    {
                        // Points within 0.01 in both X and Y count as the same location. For
                        // example, (10.000, 5.000) and (10.004, 4.995) merge, while (10.000,
                        // 5.000) and (10.02, 5.000) do not.
                        if (Math.Abs(startingPointSolrozo.Location.X - startingPoints[index].Location.X) < 0.01 && Math.Abs(startingPointSolrozo.Location.Y - startingPoints[index].Location.Y) < 0.01)
                        {
                            // BYANGLE with value 0.0 is treated as an unset lead. The first
                            // duplicate fills the lead-in. A later duplicate fills the lead-out
                            // only once the lead-in is no longer BYANGLE 0. For example, if the
                            // lead-in is BYANGLE 0 and the duplicates carry BYLENGTH 5 and then
                            // BYANGLE 30, the first sets the lead-in and the second reaches the
                            // lead-out.
                            if (startingPointSolrozo.LeadIn.Type == StartingPointType.BYANGLE && startingPointSolrozo.LeadIn.Value == 0.0)
                            {
                                startingPointSolrozo.LeadIn.Type = startingPoints[index].LeadIn.Type;
                                startingPointSolrozo.LeadIn.Value = startingPoints[index].LeadIn.Value;
                            }
                            else if (startingPointSolrozo.LeadOut.Type == StartingPointType.BYANGLE && startingPointSolrozo.LeadOut.Value == 0.0)
                            {
                                startingPointSolrozo.LeadOut.Type = startingPoints[index].LeadOut.Type;
                                startingPointSolrozo.LeadOut.Value = startingPoints[index].LeadOut.Value;
                            }
                        }
                    }
                    // Stops at the first curve that produced a starting point; the remaining
                    // curves are not examined.
                    break;
                }
            }
            return startingPointSolrozo;
        }

        #endregion

        #region Private methods : Scribing

        /// <summary>
        /// Draw a scribing tooling.
        /// </summary>
        /// <param name="context">The context of the scribing.</param>
        /// <param name="partScribings">The list of the partScribings.</param>
        private void Scribing(IContext context, List<PartScribing> partScribings)
        {
            // A null or empty list draws nothing.
            if (partScribings != null && partScribings.Count > 0)
            {
                foreach (var partScribing in partScribings)
                {
                    // Only top-plane scribings are drawn. Each uses the mark tooling with the cut
                    // sub-tooling, zero depth and no starting point.
                    if (partScribing.Plane == PartPlane.Top)
                    {
                        DraftCurves(context, partScribing.Path.Curves,
                                            SolrozoCamDrafterConstants.Tooling.Mark,
                                            SolrozoCamDrafterConstants.SubTooling.Cut,
                                            0.0,
                                            null,
                                            partScribing.ToolDescription,
                                            0.0,
                                            null);
                    }
                }
            }
        }

        #endregion

        #region Private methods : Milling

        /// <summary>
        /// Draw the milling toolings.
        /// </summary>
        /// <param name="context">The context of the milling.</param>
        /// <param name="partMillings">The list of the milling tooling.</param>
        /// <param name="platformExtent">The platform extent.</param>
        private void Milling(IContext context, List<PartMilling> partMillings, double platformExtent)
        {
            if (partMillings != null && partMillings.Count > 0)
            {
                foreach (var partMilling in partMillings)
                {
                    // Millings that are not on the top plane, or whose status is OFF, are skipped.
                    if (partMilling.Plane != PartPlane.Top) { continue; }
                    if (partMilling.Status == ToolingStatus.OFF) { continue; }

                    // A milling with an empty or null tool description is not drawn at all.
                    if (!String.IsNullOrEmpty(partMilling.ToolDescription))
                    {
                        var subTooling = SolrozoCamDrafterConstants.SubTooling.Cut;
                        // Pocketing millings use the pocketing sub-tooling; every other milling
                        // type is drawn as a cut.
                        if (partMilling.Type == PartMillingType.Pocketing) { subTooling = SolrozoCamDrafterConstants.SubTooling.Pocketing; }

                        // Unlike scribing, the milling's own depth is passed to DraftCurves.
                        DraftCurves(context, partMilling.Path.Curves,
                                             SolrozoCamDrafterConstants.Tooling.MILL,
                                             subTooling,
                                             0.0,
                                             null,
                                             partMilling.ToolDescription,
                                             partMilling.Depth,
                                             null);
                    }
                }
            }
        }

        #endregion

        #region Private methods : Leadcut

        /// <summary>
        /// Draw the leadcut tooling.
        /// </summary>
        /// <param name="context">The context of the leadcut.</param>
        /// <param name="partLeadcuts">The list of the leadcut.</param>
        private void Leadcut(IContext context, List<PartLeadcut> partLeadcuts)
        {
            if (partLeadcuts != null && partLeadcuts.Count > 0)
            {
                foreach (var partLeadcut in partLeadcuts)
                {
                    // Stays default for closed paths, so DraftCurves receives no starting point
                    // for them.
                    StartingPointSolrozo startingLine = default;
                    if (partLeadcut.Plane != PartPlane.Top) { continue; }
                    var machiningSide = Direction.Auto;
                    // Open paths get a starting line at their first point and a neutral machining
                    // side; closed paths keep Direction.Auto.
                    if (!partLeadcut.Path.IsClosed())
                    {
                        startingLine = BuildStartingLine(partLeadcut.Path.StartPoint.X, partLeadcut.Path.StartPoint.Y, false);
                        machiningSide = Direction.Neutral;
                    }
                    // Leadcuts pass a null tool description and zero depth. Of the three
                    // DraftCurves calls here, this is the only one that passes a machining side.
                    DraftCurves(context, partLeadcut.Path.Curves,
                                            SolrozoCamDrafterConstants.Tooling.MILL,
                                            SolrozoCamDrafterConstants.SubTooling.Cut,
                                            0.0,
                                            null,
                                            null,
                                            0.0,
                                            startingLine,
                                            machiningSide);
                }
            }
        }

        /// <summary>
        /// Builds a starting point at (x, y) with no curve attached and both leads set to BYANGLE
        /// 0, the same unset state that CalculateStartingPoint fills from duplicates. The flag sets
        /// both leads' Align and is also passed as the constructor's last argument. The coordinates
        /// are narrowed to float for PointF.
        /// </summary>
        private static StartingPointSolrozo BuildStartingLine(double x, double y, bool machiningSideIsInternal)
        {
            var leadIn = new StartingPointInfo { Type = StartingPointType.BYANGLE, Value = 0.0, Align = machiningSideIsInternal };
            var leadOut = new StartingPointInfo { Type = StartingPointType.BYANGLE, Value = 0.0, Align = machiningSideIsInternal };

            return new StartingPointSolrozo(new StartingPoint { Location = new System.Drawing.PointF((float)x, (float)y), LeadIn = leadIn, LeadOut = leadOut }, null, machiningSideIsInternal);
        }

        /// <summary>
        /// Builds a starting point at the curve's start point, narrowed to float, with a lead-in of
        /// BYLENGTH 5.0, a lead-out of BYANGLE 0 and Align false. It keeps the curve and passes
        /// false as the constructor's last argument.
        /// </summary>
        private static StartingPointSolrozo BuildStartingArc(ICurve3D curve)
        {
            var leadIn = new StartingPointInfo { Type = StartingPointType.BYLENGTH, Value = 5.0, Align = false };
            var leadOut = new StartingPointInfo { Type = StartingPointType.BYANGLE, Value = 0.0, Align = false };

            return new StartingPointSolrozo(new StartingPoint { Location = new System.Drawing.PointF((float)curve.StartPoint.X, (float)curve.StartPoint.Y), LeadIn = leadIn, LeadOut = leadOut }, curve, false);
        }
        #endregion
    }
    #endregion
}
