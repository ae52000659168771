/*
 * Turns a part's milling toolings into holes or drilling steps, depending on whether milling is
 * granted and on the milling step configured for the customer order. ConvertMillingsToHoles runs
 * when milling is not usable: it replaces millings whose path is a circle, a slot or a rounded
 * rectangle with cutting holes, then either hands the rest to HandleUnconvertedMilling or removes
 * them. ProcessMillings runs when milling is granted and the step exceeds 1. It breaks
 * non-circular top-plane millings into stepped offset circles, each becoming a drilling hole, and
 * gives circular millings a tool description, linking them to matching milling holes through
 * AddmillingDefinition. Both methods read and update the shared SolrozoCamDrafterToolingGrants.
 */
using Core = ValvoNia;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using Jalvavel.Solrozo.Base;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Plm.WSPARAM;
using ValvoNia.Cad.Cam3D;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {
        /// <summary>
        /// Replacements and removals are gathered while looping over the millings and applied to
        /// the part only after the loop has finished.
        /// </summary>
        private void ConvertMillingsToHoles(int customerOrderHeadId, string toolDescription, Part part, bool macroAllowed, SolrozoCamDrafterToolingGrants drafterToolingGrants)
        {
            PartToolings toolings = part.GetToolings();
            // Runs when milling is not granted or the step is below 0.01, so a step between 0.01
            // and 1 with milling granted leaves millings untouched by both this method and
            // ProcessMillings.
            if (toolings.Millings != null && (!drafterToolingGrants.MillingEnabled || WsParamGetter.GetMillingStep(customerOrderHeadId) < 0.01))
            {
                // Each entry pairs the original milling with the hole that replaces it, applied
                // later through part.ConvertTooling.
                List<Tuple<PartTooling, PartTooling>> conversions = new List<Tuple<PartTooling, PartTooling>>();
                // Millings that match no shape while macros are not allowed; they are removed from
                // the part once the loop ends.
                List<PartTooling> unconvertedToolings = new List<PartTooling>();
                foreach (PartMilling milling in toolings.Millings)
                {
                    PartTooling replacement = null;
                    PartPlane plane = milling.Plane;
                    PlanarSurface planeSurface = Cam3DHelper.GetPlane(plane);
                    // Shape tests run on this path, which is normalised on the milling's plane
                    // surface with tolerance 0.0001 rather than on the raw milling path.
                    Path3D path = Cam3DHelper.GetWithoutMultiArcs(milling.Path, planeSurface, (List<PartChamfer>)null, 0.0001);
                    // Only circular millings carry their depth over; every other replacement hole
                    // gets depth 0.
                    double depth = milling.Type == PartMillingType.Circular ? milling.Depth : 0;
                    // The first matching shape wins: circle (tolerance 1e-06), then slot, then
                    // rounded rectangle. If a circle or slot helper returns null, the milling is
                    // neither replaced nor removed and stays on the part as it was.
                    if (path.IsCircle(1e-06))
                    {
                        PartHole circleHole = CreateHoleFromCircle(path, PartHoleProcess.Cutting, depth);
                        if (circleHole != null)
                            replacement = circleHole;
                    }
                    else if (path.IsSlot())
                    {
                        PartHole slotHole = CreateHoleFromSlot(path, PartHoleProcess.Cutting, depth);
                        if (slotHole != null)
                            replacement = slotHole;
                    }
                    else if (path.IsRoundedRectangle())
                    {
                        // When the path holds two curve types, the four arc centres define the
                        // inner rectangle and the first arc's diameter becomes the corner
                        // diameter. That branch assumes at least four arcs under CurveType.Arc.
                        // Otherwise each curve's start and end points form a side, and the
                        // diameter stays 0.
                        Dictionary<CurveType, List<ICurve3D>> curvesByType = path.GetCurvesByType();
                        List<ICurve3D> sides = new List<ICurve3D>();
                        double diameter = 0;
                        if (curvesByType.Count == 2)
                        {
                            Arc3D firstArc = (Arc3D)curvesByType[CurveType.Arc][0];
                            Arc3D secondArc = (Arc3D)curvesByType[CurveType.Arc][1];
                            Arc3D thirdArc = (Arc3D)curvesByType[CurveType.Arc][2];
                            Arc3D fourthArc = (Arc3D)curvesByType[CurveType.Arc][3];
                            diameter = firstArc.Diameter;
                            sides.Add(new Segment3D(firstArc.Center, secondArc.Center));
                            sides.Add(new Segment3D(secondArc.Center, thirdArc.Center));
                            sides.Add(new Segment3D(thirdArc.Center, fourthArc.Center));
                            sides.Add(new Segment3D(fourthArc.Center, firstArc.Center));
                        }
                        else
                        {
                            for (int i = 0; i < path.Curves.Count; i++)
                            {
                                sides.Add(new Segment3D(path.Curves[i].StartPoint, path.Curves[i].EndPoint));
                            }
                        }
                        // The open side path is used only for its bounding box, to pick
                        // orientation, and for its midpoint, which becomes the hole's centre
                        // reference.
                        Path3D sidePath = new Path3D(sides, false);
                        Segment3D lengthSide;
                        double length;
                        double width;
                        // Only the first two sides are compared. In a box at least as wide as it
                        // is tall, the longer side is the length, so sides 30 and 10 give length
                        // 30 and width 10. In a taller box the shorter side is taken as the
                        // length, so sides 40 and 10 give length 10 and width 40.
                        if (sidePath.BoundingBox.Width >= sidePath.BoundingBox.Height)
                        {
                            if (sides[0].Length < sides[1].Length)
                            {
                                lengthSide = (Segment3D)sides[1];
                                length = sides[1].Length;
                                width = sides[0].Length;
                            }
                            else
                            {
                                lengthSide = (Segment3D)sides[0];
                                length = sides[0].Length;
                                width = sides[1].Length;
                            }
                        }
                        else if (sides[0].Length > sides[1].Length)
                        {
                            lengthSide = (Segment3D)sides[1];
                            length = sides[1].Length;
                            width = sides[0].Length;
                        }
                        else
                        {
                            lengthSide = (Segment3D)sides[0];
                            length = sides[0].Length;
                            width = sides[1].Length;
                        }
                        // A degenerate rectangle with a zero-length side gets no replacement, and
                        // the milling is left on the part.
                        if (width > 0 && length > 0)
                        {
                            PartHole rectangleHole = new PartHole() { Diameter = diameter, Length = length, Width = width, Geometry = PartHoleGeometry.Rectangle, Process = PartHoleProcess.Cutting };
                            rectangleHole.Depth = depth;
                            rectangleHole.Origin = ToolingOrigin.Milling;
                            // The hole angle is the angle from the X axis to the length side's
                            // direction, measured about the plane normal and converted from
                            // radians to degrees.
                            rectangleHole.Angle = Core.Cad.Geometry.Utility.RadiansToDegrees(Vector3D.AngleBetween(Vector3D.AxisX, lengthSide.Direction, planeSurface.Normal));
                            rectangleHole.RefPoints = new PartHoleRefPoints(rectangleHole, plane, PartHoleReference.Center, sidePath.MidPoint, 0);
                            replacement = rectangleHole;
                        }
                    }
                    else if (macroAllowed)
                    {
                        // With macros allowed, an unrecognised milling is passed on here and is
                        // neither converted nor removed by this method.
                        HandleUnconvertedMilling(customerOrderHeadId, toolDescription, milling);
                    }
                    else
                    {
                        unconvertedToolings.Add(milling);
                    }
                    if (replacement != null)
                    {
                        conversions.Add(new Tuple<PartTooling, PartTooling>(milling, replacement));
                    }
                }
                foreach (Tuple<PartTooling, PartTooling> conversion in conversions)
                {
                    part.ConvertTooling(conversion.Item1, conversion.Item2);
                }
                // Removal happens after all conversions, so a replacement and a removal never
                // interleave.
                unconvertedToolings.ForEach(tooling => part.RemoveTooling(tooling));
            }
        }

        /// <summary>
        /// Works only on the first part of the project. The grants are passed by ref because
        /// MillingOffset and HoleSpecificTooling are updated here.
        /// </summary>
        private void ProcessMillings(int customerOrderHeadId, string millingToolDescription, Core.Cad.Cam3D.Cam3D cam3D, ref SolrozoCamDrafterToolingGrants drafterToolingGrants)
        {
            Part part = cam3D.ProjectStructure.Parts.GetFirst();
            PartToolings toolings = part.GetToolings();
            // Requires milling to be granted and a step above 1, which is the opposite case to
            // ConvertMillingsToHoles apart from steps between 0.01 and 1.
            if (toolings.Millings != null && drafterToolingGrants.MillingEnabled && WsParamGetter.GetMillingStep(customerOrderHeadId) > 1)
            {
                List<PartHole> millingHoles = new List<PartHole>();
                foreach (PartMilling milling in toolings.Millings)
                {
                    // Millings that already carry a tool description are skipped without any
                    // status change.
                    if (!string.IsNullOrEmpty(milling.ToolDescription))
                        continue;
                    // Only top-plane millings are processed; any other plane is flagged as an
                    // error and skipped.
                    if (milling.Plane != PartPlane.Top)
                    {
                        milling.Status = ToolingStatus.Error;
                        continue;
                    }
                    if (milling.Type == PartMillingType.NonCircular)
                    {
                        // The non-circular milling itself stays flagged as an error; its work is
                        // carried by the drilling holes generated from its offset steps.
                        milling.Status = ToolingStatus.Error;
                        // MillingOffset is filled from the milling step only while it is still 0,
                        // so the first non-circular milling sets it and later ones keep that
                        // value.
                        if (drafterToolingGrants.MillingOffset == 0)
                            drafterToolingGrants.MillingOffset = WsParamGetter.GetMillingStep(customerOrderHeadId);
                        List<Path3D> steps_ = null;
                        // If offset generation throws, this milling is skipped, keeping the Error
                        // status already set.
                        try
                        {
                            steps_ = GetHoleOffsets(customerOrderHeadId, milling);
                        }
                        catch
                        {
                            continue;
                        }
                        for (int stepIndex = 0; stepIndex < steps_.Count; stepIndex++)
                        {
                            // The first offset step is requested with priority 22 and later steps
                            // with priority 2. Only later steps pass the priority to GetTool,
                            // because the first step uses a fixed tool description.
                            int toolPriority = stepIndex == 0 ? 22 : 2;
                            foreach (ICurve3D curve in DisassembleComposite(steps_[stepIndex].Curves, null))
                            {
                                if (curve.CurveType == CurveType.Circle)
                                {
                                    Circle3D pathCircle = (Circle3D)curve;
                                    string toolDescription = string.Empty;
                                    if (stepIndex == 0)
                                    {
                                        toolDescription = "NRI01_0_5_OHNE_MILLING";
                                    }
                                    else
                                    {
                                        GenericTool millingTool = WsParamGetter.GetTool(customerOrderHeadId, millingToolDescription, ToolType.Drilling, pathCircle.Diameter, null, null, false, toolPriority);
                                        if (millingTool != null)
                                        {
                                            toolDescription = millingTool.Description;
                                        }
                                    }

                                    // Circles for which no tool is found produce no hole.
                                    // Non-circle curves in a step are ignored entirely.
                                    if (!string.IsNullOrEmpty(toolDescription))
                                    {
                                        // Each circle becomes a top-plane hole of depth 0 centred
                                        // on the circle centre, then is turned into a drilling by
                                        // CreateDrillingFromStep.
                                        PartHole millingHole = new PartHole(PartHoleGeometry.Hole) { Diameter = pathCircle.Diameter, Plane = PartPlane.Top, Depth = 0 };
                                        millingHole.RefPoints = new PartHoleRefPoints(millingHole, PartPlane.Top, PartHoleReference.Center, pathCircle.Center, 0);
                                        PartHole drillingHole = CreateDrillingFromStep(millingHole, toolDescription);
                                        if (drillingHole != null)
                                        {
                                            millingHoles.Add(drillingHole);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (milling.Type == PartMillingType.Circular)
                    {
                        // Arcs are widened into full circles with the same centre and radius, so a
                        // half-circle arc of radius 4 is looked up as a 8-diameter circle.
                        foreach (ICurve3D curve in DisassembleComposite(milling.Path.Curves, null))
                        {
                            Circle3D millingCircle = null;
                            if (curve.CurveType == CurveType.Circle)
                            {
                                millingCircle = (Circle3D)curve;
                            }
                            else if (curve.CurveType == CurveType.Arc)
                            {
                                Arc3D millingArc = (Arc3D)curve;
                                millingCircle = new Circle3D(millingArc.Center, millingArc.Radius);
                            }
                            if (millingCircle != null)
                            {
                                // Tool lookup uses priority 3 and the circle diameter. When
                                // several curves find tools, the last one found overwrites the
                                // milling's description.
                                GenericTool millingTool = WsParamGetter.GetTool(customerOrderHeadId, millingToolDescription, ToolType.Drilling, millingCircle.Diameter, null, null, false, 3);
                                if (millingTool != null)
                                {
                                    milling.ToolDescription = millingTool.Description;
                                }
                                AddmillingDefinition(ref drafterToolingGrants, toolings, millingCircle);
                            }
                        }
                    }
                    // A circular milling whose curves found no tool ends up here with a null
                    // description and is flagged as an error.
                    if (milling.ToolDescription == null)
                    {
                        milling.Status = ToolingStatus.Error;
                    }
                }
                if (millingHoles.Count > 0)
                {
                    // The collected drilling holes are added to the project and registered under
                    // tooling key 22 by their ids.
                    ConvertToolings(cam3D, millingHoles);
                    drafterToolingGrants.HoleSpecificTooling.Add(22, millingHoles.Select(hole => hole.Id).ToList());
                }
            }
        }

        /// <summary>
        /// Registers under key 3 each milling-process circular hole that is no larger than the
        /// given circle and shares its midpoint within 0.0001. For example, a 10-diameter circle at
        /// (5,5) matches an 8-diameter hole at (5,5) but not a 12-diameter hole there, nor an
        /// 8-diameter hole at (6,5).
        /// </summary>
        private static void AddmillingDefinition(ref SolrozoCamDrafterToolingGrants drafterToolingGrants, PartToolings toolings, Circle3D millingCircle)
        {
            if (toolings.Holes != null && toolings.Holes.Count > 0)
            {
                foreach (PartHole partHole in toolings.Holes)
                {
                    if (partHole != null && partHole.Process == PartHoleProcess.Milling)
                    {
                        if (partHole.Path3D.IsCircle(1e-06))
                        {
                            if (partHole.Diameter > millingCircle.Diameter || !partHole.Path3D.MidPoint.Equals(millingCircle.MidPoint, 0.0001))
                                continue;
                            if (partHole.Process == PartHoleProcess.Milling)
                                drafterToolingGrants.HoleSpecificTooling.Add(3, new List<int> { partHole.Id });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offsets the milling path about its own normal, starting from the milling's offset and
        /// stepping by the order's milling step. Each returned path is one step ring that
        /// ProcessMillings scans for circles.
        /// </summary>
        private List<Path3D> GetHoleOffsets(int customerOrderHeadId, PartMilling partMilling)
        {
            double millingStep = WsParamGetter.GetMillingStep(customerOrderHeadId);
            return EyeshotHelper.GetOffsetsByStep(partMilling.Path, partMilling.Path.GetNormal(), partMilling.Offset, millingStep, 0.5, 0.5);
        }
    }
}
