/*
 * Builds a machining profile in the drafter from an ordered list of 2D curves, then optionally
 * attaches chamfers and a lead-in/lead-out starting point to its elements. createProfile may
 * rotate the curve list so the profile begins at the first curve not matched by ProcessSegments,
 * opens the profile at that curve, and adds one element per curve through Element2D. Each
 * element's drafter id is then found by walking FirstElement/NextElement in step with the curves,
 * and that id is the key for setChamferElement and setStartingPoint. The starting point is applied
 * only after EndProfile and SaveMachinablePart, using the AttackInfo built by getAttackInfo.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter
{
    /// <summary>
    /// Implements methods designed to model a new Cad File in SolrozoCam
    /// </summary>
    public partial class SolrozoCamDrafter : Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamDrafter, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Creates one profile from curveList, which must be non-empty and hold curves whose points
        /// are Point2D, because the first curve's point opens the profile and every element reads X
        /// and Y from those points. The optional arguments add a tool or tool depth to each
        /// element, a kerf side, chamfers matched by original curve position, and a starting point
        /// attached to the element whose curve is the same object as startingPoint.Curve.
        /// </summary>
        private void createProfile(
            Wpm.Implement.Manager.IContext context,
            List<ValvoNia.Cad.Geometry.Geometry3D.ICurve3D> curveList,
            Wrapper.Drafter.SolrozoCamDrafterConstants.Tooling tooling,
            Wrapper.Drafter.SolrozoCamDrafterConstants.SubTooling subTooling,
            double angle = 0,
            List<ValvoNia.Cad.Cam3D.Toolings.PartChamfer> chamferList = null,
            string tool = null,
            double toolDepth = 0,
            Solrozo.Base.Model.StartingPointSolrozo startingPoint = null,
            CutSide machiningSide = CutSide.Auto,
            Wrapper.Drafter.SolrozoCamDrafterConstants.MachiningSide? toolSide = null)
        {
            // These counters are shared across loop passes: profileId is set once by the first
            // curve, elementId and numElement advance through the drafter's element chain, and
            // rotation records how far curveList was shifted so chamfer ids can still be matched
            // to original positions.
            int index = 0;
            int profileId = 0;
            int elementId = 0;
            int numElement = 0;
            int startingPointElement = 0;
            int rotation = 0;
            List<ValvoNia.Cad.Geometry.Geometry3D.ICurve3D> curvesStartingPoint = null;

            // The rotation below runs only when ProcessSegments returns some curves but fewer than
            // the whole list. A null, empty or full-length result leaves the order unchanged.
            curvesStartingPoint = ProcessSegments(curveList);
            if ((curvesStartingPoint != null) &&
                (curvesStartingPoint.Count > 0) &&
                (curvesStartingPoint.Count < curveList.Count))
            {
                int curveIndex = 0;
                // Finds the first curve with no counterpart in curvesStartingPoint, where a
                // counterpart shares the start point or the end point and has the same center and
                // radius. For example, with five curves where only curves 0 and 1 match, the loop
                // stops at curveIndex 2.
                for (curveIndex = 0; curveIndex < curveList.Count; curveIndex++)
                {
                    if (!curvesStartingPoint.Exists(x => (x.StartPoint == curveList[curveIndex].StartPoint ||
                       x.EndPoint == curveList[curveIndex].EndPoint) && CenterOf(x) == CenterOf(curveList[curveIndex]) &&
                       RadiusOf(x) == RadiusOf(curveList[curveIndex])))
                        break;
                }

                // When curveIndex is 0 the list already starts at an unmatched curve. Otherwise it
                // is rotated, so in the five-curve example the new order is 2, 3, 4, 0, 1 and
                // rotation becomes 2.
                if (curveIndex != 0)
                {
                    List<ValvoNia.Cad.Geometry.Geometry3D.ICurve3D> newCurveList = new List<ValvoNia.Cad.Geometry.Geometry3D.ICurve3D>();

                    for (int idx = curveIndex; idx < curveList.Count; idx++)
                        newCurveList.Add(curveList[idx]);
                    for (int idx = 0; idx < curveIndex; idx++)
                        newCurveList.Add(curveList[idx]);

                    curveList = newCurveList;
                    rotation = curveIndex;
                }
            }

            bool first = true;
            foreach (ValvoNia.Cad.Geometry.Geometry3D.ICurve3D curve in curveList)
            {
                if (first)
                {
                    // The tool id is the tooling value plus the toolSide value when one is given;
                    // with no toolSide the tooling value is used unchanged.
                    int toolId = (int)tooling +
                        ((toolSide != null) ? (int)toolSide : 0);
                    // The profile normally opens at the first curve's start point. If that curve
                    // appears in curvesStartingPoint with the same start and end points, it opens
                    // at the curve's end point instead, to match the way such arcs are emitted
                    // below.
                    if ((curvesStartingPoint == null) ||
                        (!curvesStartingPoint.Exists(x => x.StartPoint == curve.StartPoint &&
                           x.EndPoint == curve.EndPoint)))
                        _drafter.NewProfile(toolId, (int)subTooling, angle, (curve.StartPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).X, (curve.StartPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).Y);
                    else
                        _drafter.NewProfile(toolId, (int)subTooling, angle, (curve.EndPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).X, (curve.EndPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).Y);
                    // The id of the profile just created is read back here; every later element
                    // lookup and the kerf setting depend on it.
                    profileId = _drafter.GetLastCreatedProfile();
                    // Auto leaves the kerf side to the drafter. Any value other than Neutral, Left
                    // or Right falls through the switch and sets nothing.
                    if (machiningSide != CutSide.Auto)
                    {
                        switch (machiningSide)
                        {
                            case CutSide.Neutral:
                                _drafter.SetProfileNeutralKerf(profileId);
                                break;
                            case CutSide.Left:
                                _drafter.SetProfileLeftKerf(profileId);
                                break;
                            case CutSide.Right:
                                _drafter.SetProfileRightKerf(profileId);
                                break;
                        }
                    }
                    first = false;
                }

                switch (curve.CurveType)
                {
                    case ValvoNia.Cad.Geometry.CurveType.Segment:
                        // A segment is added as its end point only, with radius and center left at
                        // 0; its start point is where the previous element, or the profile itself,
                        // ended.
                        Element2D(
                            (curve.EndPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).X,
                            (curve.EndPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).Y,
                            0, 0, 0, tool, toolDepth);
                        break;
                    case ValvoNia.Cad.Geometry.CurveType.Arc:
                        var arc = curve as ValvoNia.Cad.Geometry.Geometry3D.Arc3D;
                        // An arc found in curvesStartingPoint is emitted with its start point as
                        // the element end and a negated radius, so the element finishes at the
                        // arc's start point. Any other arc is emitted to its end point with a
                        // positive radius.
                        if ((curvesStartingPoint == null) ||
                          (!curvesStartingPoint.Exists(x => x.StartPoint == arc.StartPoint &&
                             x.EndPoint == arc.EndPoint)))
                            Element2D(
                                (arc.EndPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).X,
                                (arc.EndPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).Y,
                                arc.Radius,
                                (arc.Center as ValvoNia.Cad.Geometry.Geometry2D.Point2D).X,
                                (arc.Center as ValvoNia.Cad.Geometry.Geometry2D.Point2D).Y, tool, toolDepth);
                        else
                            Element2D(
                                (arc.StartPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).X,
                                (arc.StartPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).Y,
                                -arc.Radius,
                                (arc.Center as ValvoNia.Cad.Geometry.Geometry2D.Point2D).X,
                                (arc.Center as ValvoNia.Cad.Geometry.Geometry2D.Point2D).Y, tool, toolDepth);
                        break;
                    case ValvoNia.Cad.Geometry.CurveType.Circle:
                        var circle = curve as ValvoNia.Cad.Geometry.Geometry3D.Circle3D;
                        Element2D(
                            (circle.StartPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).X,
                            (circle.StartPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).Y,
                            circle.Radius,
                            (circle.EndPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).X,
                            (circle.EndPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).Y, tool, toolDepth);
                        break;
                    default:
                        break;
                }
                // Element ids are fetched by walking the chain one step per curve: FirstElement on
                // the first pass, then NextElement from the previous id. The walk stays aligned
                // with the curves only while each pass adds exactly one element.
                if (elementId == 0)
                    elementId = _drafter.FirstElement(profileId, ref numElement);
                else
                    elementId = _drafter.NextElement(profileId,
                        elementId, ref numElement);
                // The index counts curves in the order after rotation; with the rotation offset it
                // gives the position in the original list, which the chamfer CurvesId is matched
                // against. Only the first matching chamfer is applied to each element.
                if (chamferList != null && chamferList.Count > 0)
                    foreach (var chamfer in chamferList)
                        if (chamfer.CurvesId.Contains((index + rotation) % curveList.Count))
                        {
                            setChamferElement(context, chamfer, elementId);
                            break;
                        }
                // Only the first element whose curve is the same object as startingPoint.Curve is
                // recorded; later matches are ignored once startingPointElement is non-zero.
                if (startingPoint != null && startingPointElement == 0
                    && startingPoint.Curve == curve)
                    startingPointElement = elementId;
                index++;
            }
            // The profile is closed before any attack data is set, and setStartingPoint receives
            // an element id taken from the closed profile.
            _drafter.EndProfile();

            // Without a matching element no part is saved here and no attack is set, even when a
            // starting point was supplied.
            if (startingPoint != null)
                if (startingPointElement != 0)
                {
                    _drafter.SaveMachinablePart(true);
                    setStartingPoint(context, startingPoint, startingPointElement);
                }
        }
        /// <summary>
        /// Picks one of three drafter calls by checking toolDepth before tool. A non-zero depth
        /// always uses AddElementToolDepth, even when tool is null. A zero depth with a tool uses
        /// AddElementTool. A zero depth with no tool uses AddElement, which takes no tool data.
        /// </summary>
        private void Element2D(double xEnd, double yEnd, double radius = 0,
            double xCenter = 0, double yCenter = 0, string tool = null, double toolDepth = 0)
        {
            if (toolDepth != 0)
                _drafter.AddElementToolDepth(xEnd, yEnd, radius, xCenter, yCenter, tool, toolDepth);
            else if (tool != null)
                _drafter.AddElementTool(xEnd, yEnd, radius, xCenter, yCenter, tool);
            else
                _drafter.AddElement(xEnd, yEnd, radius, xCenter, yCenter);
        }
        /// <summary>
        /// Applies the chamfer geometry to the element first, then assigns a tool based on the
        /// chamfer's process and sets the matching flag. Milling elements get the milling tool from
        /// the resource editor for _cutMachineId and enable TagEnabled; every other process gets
        /// the literal tool name "NULL" and enables ScribeEnabled.
        /// </summary>
        private void setChamferElement(Wpm.Implement.Manager.IContext context,
            ValvoNia.Cad.Cam3D.Toolings.PartChamfer chamfer, int elementId)
        {
            Actcut.ActcutModelManager.ChamferInfo chamferInfo = getChamferInfo(chamfer);

            string customTool = null;

            _drafter.SetChamfer(elementId, chamferInfo);
            if (chamfer.Process == ValvoNia.Cad.Cam3D.PartContourProcess.Milling)
            {
                SolrozoCamDrafterRscEditor rscEditor = new SolrozoCamDrafterRscEditor(context, _cutMachineId);
                customTool = rscEditor.GetTool(new Solrozo.Base.SolrozoConstants.ToolCodes.Milling());
                // If no milling tool is configured, the method returns at this point: the chamfer
                // set above stays on the element, but no tool is assigned and TagEnabled is left
                // unchanged.
                if (String.IsNullOrEmpty(customTool))
                    return;
            }
            if (chamfer.Process == ValvoNia.Cad.Cam3D.PartContourProcess.Milling)
            {
                _drafter.SetElementTool(elementId, customTool);
                TagEnabled = true;
            }
            else
            {
                _drafter.SetElementTool(elementId, "NULL");
                ScribeEnabled = true;
            }
        }
        /// <summary>
        /// Get the Chamfer Info
        /// </summary>
        /// <param name="chamfer">Chamfer Context</param>
        /// <returns>Return a Chamfer Info positioned in an Element</returns>
        private Actcut.ActcutModelManager.ChamferInfo getChamferInfo(
            ValvoNia.Cad.Cam3D.Toolings.PartChamfer chamfer)
        {
            // Maps a chamfer to drafter chamfer info. The shared fields are copied first; Angle
            // becomes the upper angle and Angle2 the lower angle. The switch then overrides the
            // chamfer type and, for some type and side pairs, the angles. Types not listed keep
            // BevelEspanso with both angles as copied.
            ValvoNia.Cad.Cam3D.PartChamferType chamferType;
            Actcut.ActcutModelManager.ChamferInfo chamferInfo = new Actcut.ActcutModelManager.ChamferInfo();

            chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.BevelEspanso;
            chamferInfo.HeelHeight = chamfer.HeelHeight;
            chamferInfo.HeelPosition = chamfer.HeelPosition;
            chamferInfo.Radius = chamfer.Radius;
            chamferInfo.LowerAngle = chamfer.Angle2;
            chamferInfo.UpperAngle = chamfer.Angle;
            chamferInfo.BearingLength = chamfer.HeelWidth;

            chamferType = chamfer.Type;
            switch (chamferType)
            {
                // For V and X chamfers, the near edge keeps only the upper angle (Angle) and the
                // other side keeps only the lower angle (also Angle), so exactly one angle is
                // non-zero.
                case ValvoNia.Cad.Cam3D.PartChamferType.V:
                    if (chamfer.Side == ValvoNia.Cad.Cam3D.PartChamferSide.NearEdge)
                    {
                        chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.Lato1InclinatoEspanso;
                        chamferInfo.UpperAngle = chamfer.Angle;
                        chamferInfo.LowerAngle = 0;
                    }
                    else
                    {
                        chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.Lato2InclinatoEspanso;
                        chamferInfo.UpperAngle = 0;
                        chamferInfo.LowerAngle = chamfer.Angle;
                    }
                    break;
                case ValvoNia.Cad.Cam3D.PartChamferType.X:
                    if (chamfer.Side == ValvoNia.Cad.Cam3D.PartChamferSide.NearEdge)
                    {
                        chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.Lato1ContornatoEspanso;
                        chamferInfo.UpperAngle = chamfer.Angle;
                        chamferInfo.LowerAngle = 0;
                    }
                    else
                    {
                        chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.Lato2ContornatoEspanso;
                        chamferInfo.UpperAngle = 0;
                        chamferInfo.LowerAngle = chamfer.Angle;
                    }
                    break;
                // Bearing and Custom change only the chamfer type and keep both copied angles.
                case ValvoNia.Cad.Cam3D.PartChamferType.Bearing:
                    chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.BevelFissoEspanso;
                    break;
                case ValvoNia.Cad.Cam3D.PartChamferType.Custom:
                    chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.PersonalizzatoEspanso;
                    break;
                // For the far side of an OxyCutHeel chamfer, only the type changes, so both copied
                // angles remain.
                case ValvoNia.Cad.Cam3D.PartChamferType.OxyCutHeel:
                    if (chamfer.Side == ValvoNia.Cad.Cam3D.PartChamferSide.NearEdge)
                    {
                        chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.SpigoloBAi;
                        chamferInfo.UpperAngle = chamfer.Angle;
                        chamferInfo.LowerAngle = 0;
                    }
                    else
                        chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.SpigoloBAe;
                    break;
                // OxyCutBevel keeps Angle as upper and Angle2 as lower on the near edge, and swaps
                // them on the other side.
                case ValvoNia.Cad.Cam3D.PartChamferType.OxyCutBevel:
                    if (chamfer.Side == ValvoNia.Cad.Cam3D.PartChamferSide.NearEdge)
                    {
                        chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.SpigoloAAi;
                        chamferInfo.UpperAngle = chamfer.Angle;
                        chamferInfo.LowerAngle = chamfer.Angle2;
                    }
                    else
                    {
                        chamferInfo.ChamferType = Actcut.ActcutModelManager.ChamferType.SpigoloAAe;
                        chamferInfo.UpperAngle = chamfer.Angle2;
                        chamferInfo.LowerAngle = chamfer.Angle;
                    }
                    break;
            }

            return chamferInfo;
        }
        /// <summary>
        /// Set the initial point of the Element
        /// </summary>
        /// <param name="context">Context of the Cad Machining Work</param>
        /// <param name="startingPoint">Initial Point</param>
        /// <param name="elementId">Id of the element</param>
        private void setStartingPoint(Wpm.Implement.Manager.IContext context, 
            Solrozo.Base.Model.StartingPointSolrozo startingPoint, int elementId)
        {
            // Sets the attack position on the element as a fraction from 0 to 1. A Position
            // already in that range is used as given; otherwise the fraction is derived from the
            // starting point's Location.
            double position = 0;
            var starting = getAttackInfo(startingPoint, startingPoint.ExtraLenghtIn);
            if (startingPoint.Position >= 0 && startingPoint.Position <= 1)
                position = startingPoint.Position;
            else
            {
                var location = ((ValvoNia.Base.StartingPoint)startingPoint).Location;
                var point = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(location.X, location.Y);

                // A location within 0.01 of the curve's start point gives position 1, and one
                // within 0.01 of its end point gives position 0, so the fraction grows toward the
                // start.
                var a = (startingPoint.Curve.StartPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).DistanceTo(point);
                if (a < 0.01)
                    position = 1;
                else
                {
                    var b = (startingPoint.Curve.EndPoint as ValvoNia.Cad.Geometry.Geometry2D.Point2D).DistanceTo(point);
                    if (b < 0.01)
                        position = 0;
                    else
                    {
                        starting.AlignIn = false;
                        starting.AlignOut = false;
                        starting.AngleIn = 45;
                        starting.AngleOut = 45;
                        // For an interior point the fraction is b/(a+b), written as 1 - a/(a+b),
                        // using straight-line distances to the two ends and rounded to 0.01. For
                        // example, a = 3 and b = 1 give 1 - 0.75 = 0.25. Alignment is turned off
                        // and both angles are set to 45 only in this case.
                        position = ValvoNia.Base.Tools.Math.Round(1 - a / (a + b), 0.01);
                    }
                }
            }

            _drafter.SetAttack(elementId, position, starting);
        }
        /// <summary>
        /// Gets the initial point info controller
        /// </summary>
        /// <param name="startingPoint">Initial Point</param>
        /// <param name="extraLenghtIn">Extra length added to the lead-in</param>
        /// <returns>Starting info</returns>
        private Actcut.ActcutModelManager.AttackInfo getAttackInfo(ValvoNia.Base.StartingPoint startingPoint, double extraLenghtIn = 0)
        {
            // The attack type is encoded as the lead-in type times ten plus the lead-out type. For
            // example, lead-in type 2 and lead-out type 1 give 21, which is cast directly to
            // AttackType, so every such combination must exist in that enum.
            int control = (int)startingPoint.LeadIn.Type * 10 + (int)startingPoint.LeadOut.Type;

            Actcut.ActcutModelManager.AttackInfo attackInfo = new Actcut.ActcutModelManager.AttackInfo()
            {
                AttackType = (Actcut.ActcutModelManager.AttackType)control,
                AttackMode = Actcut.ActcutModelManager.AttackMode.Estensione,
                AlignIn = startingPoint.LeadIn?.Align == true,
                AlignOut = startingPoint.LeadOut?.Align == true,
                LengthOrRadiusIn = startingPoint.LeadIn.Value,
                LengthOrRadiusOut = startingPoint.LeadOut.Value,
                MaterialType = Actcut.ActcutModelManager.MaterialType.DaFormare,
            };

            // The extra lead-in length is set outside the object initializer; setStartingPoint
            // passes the starting point's ExtraLenghtIn, and any other caller gets 0 by default.
            attackInfo.ExtraLenghtIn = extraLenghtIn;

            return attackInfo;
        }
    }
}
