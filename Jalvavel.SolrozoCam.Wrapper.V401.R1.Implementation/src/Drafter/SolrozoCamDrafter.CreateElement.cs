/*
 * Builds one drafter profile from a chain of 3D curves and adds chamfers and a lead-in/lead-out
 * attack to its elements. CreateElement may rotate the chain so that it begins after any leading
 * loop elements. It then opens a profile at the first curve and adds one element per curve through
 * AddElementToDrafter, reading the drafter's element ids in step with the curves. Chamfers go
 * through GetChamferInfo and SetChamfer, and the element of the starting-point curve is
 * remembered. After EndProfile, SetAttack places the lead on that element. The profile index and
 * element ids live in the shared _Drafter, so the open, add and end calls must come in that order.
 */
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using System;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Schema.Kernel;
using Wpm.Implement.Manager;
using System.Diagnostics;
using Actcut.ActcutModelManager;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        #region Private methods

        /// <summary>
        /// Every curve point is cast to Point2D, so only X and Y reach the drafter. elementTool and
        /// toolDepth apply to every element of the profile.
        /// </summary>
        private void CreateElement(IContext context, List<ICurve3D> profile, SolrozoCamDrafterConstants.Tooling toolingType, SolrozoCamDrafterConstants.SubTooling subToolingType,
            double extraKerf = 0, List<PartChamfer> chamfers = null, string elementTool = null, double toolDepth = 0, StartingPointSolrozo sp = null, TransformType drafterKerfPosition = TransformType.Auto, SolrozoCamDrafterConstants.MachiningSide? machiningSide = null)
        {
            // Passed by ref to FirstElement and NextElement; its value is not read anywhere else
            // here.
            int i = 0;
            int profileIndex = 0;
            int elementId = 0;
            int attackElement = 0;
            int curveId = 0;
            // Number of curves moved from the front of the chain to its back; the chamfer lookup
            // uses it to recover the original indices.
            int rotation = 0;

            #region Check Loop Element

            var loopElement = GetLoopElements(profile);

            // Rotation happens only when some, but not all, curves are loop elements. A chain with
            // no loop elements, or made only of them, keeps its order.
            if (loopElement != null && loopElement.Count > 0 && loopElement.Count < profile.Count)
            {
                int curveIndex;
                // Finds the first curve that is not a loop element. Example: with five curves
                // where curves 0 and 1 are loop elements, curveIndex stops at 2.
                for (curveIndex = 0; curveIndex < profile.Count; curveIndex++)
                {
                    if (!loopElement.Exists(temp => temp.Equals(profile[curveIndex])))
                        break;
                }

                // Continuing the example, the new order is 2, 3, 4, 0, 1 and rotation is 2. A
                // curveIndex of 0 means the chain already starts with a non-loop curve.
                if (curveIndex != 0)
                {
                    var loopCurves = new List<ICurve3D>();
                    for (int j = curveIndex; j < profile.Count; j++)
                        loopCurves.Add(profile[j]);
                    for (int j = 0; j < curveIndex; j++)
                        loopCurves.Add(profile[j]);
                    profile = loopCurves;
                    rotation = curveIndex;
                }
            }

            #endregion

            bool first = true;
            foreach (var curve in profile)
            {
                if (first)
                {
                    // The machining side, when given, is added to the tooling value to form a
                    // single code for NewProfile.
                    int toolCode = (int)toolingType;
                    if (machiningSide.HasValue)
                    {
                        toolCode += (int)machiningSide.Value;
                    }

                    // A loop element is written from its end to its start, so a profile that
                    // begins with one opens at that curve's EndPoint instead of its StartPoint.
                    if (loopElement == null || !loopElement.Exists(temp => temp.Equals(curve)))
                    {

                        _Drafter.NewProfile(toolCode, (int)subToolingType, extraKerf, ((Point2D)curve.StartPoint).X, ((Point2D)curve.StartPoint).Y);

                    }
                    else
                    {

                        _Drafter.NewProfile(toolCode, (int)subToolingType, extraKerf, ((Point2D)curve.EndPoint).X, ((Point2D)curve.EndPoint).Y);
                    }

                    // This index is needed by the kerf setters and by the element walk further
                    // down.
                    profileIndex = _Drafter.GetLastCreatedProfile();
                    // Auto makes no kerf call and leaves the side to the drafter.
                    if (drafterKerfPosition != TransformType.Auto)
                    {
                        switch (drafterKerfPosition)
                        {
                            case TransformType.Neutral:
                                _Drafter.SetProfileNeutralKerf(profileIndex);
                                break;
                            case TransformType.Left:
                                _Drafter.SetProfileLeftKerf(profileIndex);
                                break;
                            case TransformType.Right:
                                _Drafter.SetProfileRightKerf(profileIndex);
                                break;
                        }
                    }
                    first = false;
                }

                switch (curve.CurveType)
                {
                    case CurveType.Segment:
                        // A segment sends only its end point, with zero radius and centre. Its
                        // start is the previous element's end or the profile's opening point.
                        AddElementToDrafter(((Point2D)curve.EndPoint).X, ((Point2D)curve.EndPoint).Y, 0, 0, 0, elementTool, toolDepth);
                        break;

                    case CurveType.Arc:
                        var arc = (Arc3D)curve;
                        // A loop arc is sent reversed: its target is StartPoint and its radius is
                        // negated. This matches the profile opening at the EndPoint of a loop
                        // first curve.
                        if (loopElement == null || !loopElement.Exists(temp => temp.Equals(arc)))
                        {
                            AddElementToDrafter(((Point2D)arc.EndPoint).X, ((Point2D)arc.EndPoint).Y, arc.Radius, ((Point2D)arc.Center).X, ((Point2D)arc.Center).Y, elementTool, toolDepth);
                        }
                        else
                        {
                            AddElementToDrafter(((Point2D)arc.StartPoint).X, ((Point2D)arc.StartPoint).Y, -arc.Radius, ((Point2D)arc.Center).X, ((Point2D)arc.Center).Y, elementTool, toolDepth);
                        }
                        break;

                    case CurveType.Circle:
                        var circle = (Circle3D)curve;
                        // For a circle, the centre slots carry the circle's centre.
                        AddElementToDrafter(((Point2D)circle.StartPoint).X, ((Point2D)circle.StartPoint).Y, circle.Radius, ((Point2D)circle.Center).X, ((Point2D)circle.Center).Y, elementTool, toolDepth);

                        break;
                }

                // The first added curve takes its id from FirstElement, and each later one from
                // NextElement of the previous id. This keeps the element ids aligned with the
                // curves.
                if (elementId == 0)
                    elementId = _Drafter.FirstElement(profileIndex, ref i);
                else
                    elementId = _Drafter.NextElement(profileIndex, elementId, ref i);
                if (chamfers != null && chamfers.Count > 0)
                {
                    foreach (var chamfer in chamfers)
                    {
                        // curveId counts curves in the rotated order; the rotation offset maps it
                        // back to the original order that chamfer CurvesId refers to. Only the
                        // first matching chamfer is applied to a curve.
                        if (chamfer.CurvesId.Contains((curveId + rotation) % profile.Count))
                        {
                            SetChamfer(context, chamfer, elementId);
                            break;
                        }
                    }
                }

                //-------------------------SET ATTACK----------------------------
                if (sp != null)
                {
                    // Only the first curve that matches sp.Curve is kept. The match uses ==, not
                    // the Equals used by the loop checks.
                    if (attackElement == 0)
                    {
                        if (sp.Curve == curve)
                        {
                            attackElement = elementId;
                        }
                    }
                }
                //--------------------------------------------------------------
                curveId++;
            }

            // The profile is closed before the attack is set. If no curve matched sp.Curve, no
            // attack is applied.
            _Drafter.EndProfile();

            if (sp != null)
            {
                if (attackElement != 0)
                {
                    _Drafter.SaveMachinablePart(true);
                    SetAttack(context, sp, attackElement);
                }
            }
        }

        /// <summary>
        /// Picks the drafter call from the options. A nonzero depth selects the depth variant,
        /// which is also passed strTool even when it is null. Otherwise a non-null tool selects the
        /// tool variant, and with neither the plain AddElement is used.
        /// </summary>
        private void AddElementToDrafter(double x, double y, double r, double cx, double cy, string strTool = null, double tp = 0)
        {

            if (tp != 0)
                _Drafter.AddElementToolDepth(x, y, r, cx, cy, strTool, tp);
            else if (strTool != null)
                _Drafter.AddElementTool(x, y, r, cx, cy, strTool);
            else
                _Drafter.AddElement(x, y, r, cx, cy);
        }

        /// <summary>
        /// Puts the converted chamfer on the element, then chooses its tool and sets the matching
        /// bevel flag.
        /// </summary>
        private void SetChamfer(IContext context, PartChamfer chamfer, int elementId)
        {
            var cham = GetChamferInfo(chamfer);
            _Drafter.SetChamfer(elementId, cham);
            if (chamfer.Process == PartContourProcess.Milling)
            {
                string code;
                // The milling tool is looked up per call for _CutMachineId. A null or empty code
                // leaves the element without a tool and BevelPrecutEnabled unchanged.
                var rscResource = new SolrozoCamDrafterRscEditor(context, _CutMachineId);
                code = rscResource.GetTool(new SolrozoConstants.ToolCodes.Milling(), null);
                if (!string.IsNullOrEmpty(code))
                {
                    _Drafter.SetElementTool(elementId, code);
                    BevelPrecutEnabled = true;
                }
            }
            else
            {
                // Any process other than Milling uses the Oxycutting description as the tool name.
                _Drafter.SetElementTool(elementId, PartContourProcess.Oxycutting.GetDescription());
                BevelEnabled = true;
            }
        }

        // ---------------------------------- SET CHAMFER -----------------------------------------
        private ChamferInfo GetChamferInfo(PartChamfer pc)
        {
            // Defaults copy Angle as the upper angle, Angle2 as the lower angle and HeelWidth as
            // the bearing length. The cases below override these per type and side.
            ChamferInfo c = new ChamferInfo()
            {
                ChamferType = default(ChamferType),
                HeelHeight = pc.HeelHeight,
                HeelPosition = pc.HeelPosition,
                Radius = pc.Radius,
                LowerAngle = pc.Angle2,
                UpperAngle = pc.Angle,
                BearingLength = pc.HeelWidth
            };
            switch (pc.Type)
            {
                case PartChamferType.Bevel:
                    // For an exterior bevel only the upper angle is kept; an interior bevel moves
                    // Angle to the lower side and zeroes the upper one.
                    if (pc.Side == PartChamferSide.Exterior)
                    {
                        c.ChamferType = ChamferType.Lato1InclinatoEspanso;
                        c.UpperAngle = pc.Angle;
                        c.LowerAngle = 0;
                    }
                    else
                    {
                        c.ChamferType = ChamferType.Lato2InclinatoEspanso;
                        c.LowerAngle = pc.Angle;
                        c.UpperAngle = 0;
                    }

                    break;

                case PartChamferType.ContouredBevel:
                    if (pc.Side == PartChamferSide.Exterior)
                    {
                        c.ChamferType = ChamferType.Lato1ContornatoEspanso;
                        c.UpperAngle = pc.Angle;
                        c.LowerAngle = 0;
                    }
                    else
                    {
                        c.ChamferType = ChamferType.Lato2ContornatoEspanso;
                        c.LowerAngle = pc.Angle;
                        c.UpperAngle = 0;
                    }
                    break;

                case PartChamferType.Bearing:
                    c.ChamferType = ChamferType.BevelFissoEspanso;
                    break;

                case PartChamferType.Custom:
                    c.ChamferType = ChamferType.PersonalizzatoEspanso;
                    break;

                // An exterior radius keeps only the upper angle. An interior radius keeps both
                // default angles.
                case PartChamferType.Radius:
                    if (pc.Side == PartChamferSide.Exterior)
                    {
                        c.ChamferType = ChamferType.SpigoloBAi;
                        c.UpperAngle = pc.Angle;
                        c.LowerAngle = 0;
                    }
                    else
                    {
                        c.ChamferType = ChamferType.SpigoloBAe;
                    }
                    break;
                case PartChamferType.OxyCutHeel:
                    if (pc.Side == PartChamferSide.Exterior)
                    {
                        c.ChamferType = ChamferType.SpigoloAAi;
                        c.UpperAngle = pc.Angle;
                        c.LowerAngle = pc.Angle2;
                    }
                    else
                    {
                        // On the interior side the two angles are swapped compared with the
                        // exterior case.
                        c.ChamferType = ChamferType.SpigoloAAe;
                        c.UpperAngle = pc.Angle2;
                        c.LowerAngle = pc.Angle;
                    }
                    break;
                // Types not listed keep the default ChamferType along with the copied values.
                default:
                    break;
            }

            return c;
        }

        // ---------------------------------- SET ATTACK -----------------------------------------
        private void SetAttack(IContext context, StartingPointSolrozo sp, int element)
        {

            double testPosition = 1;
            Point2D realStartPoint = null;
            double distanceCurveIn = 0;

            var at = GetAttackInfo(sp, sp.ExtraLenghtIn);
            // A Position in the range 0 to 1 is used directly as the attack position on the
            // element.
            if (sp.Position >= 0 && sp.Position <= 1)
            {
                testPosition = sp.Position;
            }
            else
            {
                // Otherwise the position is derived from the point's Location relative to the
                // curve's ends. A distance within 0.01 snaps to 1 at the start or to 0 at the end.
                var slp = ((StartingPoint)sp).Location;
                realStartPoint = new Point2D(slp.X, (double)slp.Y);
                distanceCurveIn = ((Point2D)sp.Curve.StartPoint).DistanceTo(realStartPoint);
                if (distanceCurveIn < 0.01)
                {
                    testPosition = 1;
                }
                else
                {
                    var distanceCurveOut = ((Point2D)sp.Curve.EndPoint).DistanceTo(realStartPoint);
                    if (distanceCurveOut < 0.01)
                    {
                        testPosition = 0;
                    }
                    else
                    {
                        // For a point strictly inside the curve, alignment is turned off and both
                        // angles are set to 45.
                        at.AlignIn = false;
                        at.AlignOut = false;
                        at.AngleIn = 45;
                        at.AngleOut = 45;

                        // The position runs from 1 at the start to 0 at the end. Example: 3 from
                        // the start and 1 from the end gives 1 - 3/4 = 0.25, rounded to a 0.01
                        // step.
                        testPosition = ValvoNia.Base.Tools.Math.Round(1 - distanceCurveIn / (distanceCurveIn + distanceCurveOut), 0.01, false);
                    }
                }
            }
            _Drafter.SetAttack(element, testPosition, at);
        }

        private AttackInfo GetAttackInfo(StartingPoint sp, double extraLenghtIn = 0)
        {
            // The two lead types are packed into one code, tens for the lead-in and units for the
            // lead-out. Example: types 2 and 1 give 21.
            int at = (int)sp.LeadIn.Type * 10 + (int)sp.LeadOut.Type;
            return new AttackInfo
            {
                AttackType = (AttackType)at,
                AttackMode = AttackMode.Estensione,
                LengthOrRadiusIn = sp.LeadIn.Value,
                LengthOrRadiusOut = sp.LeadOut.Value,
                MaterialType = MaterialType.DaFormare,
                AlignIn = sp.LeadIn?.Align ?? false,
                AlignOut = sp.LeadOut?.Align ?? false,
                ExtraLenghtIn = extraLenghtIn
            };
        }
        #endregion
    }
}
