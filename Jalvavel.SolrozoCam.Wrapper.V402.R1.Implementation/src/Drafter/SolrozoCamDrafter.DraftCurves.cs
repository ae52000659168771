/*
 * Turns a chain of 3D curves into one drafter profile: it opens the profile at the first curve's
 * start point, adds one drafter element per curve and walks the created elements in step so that
 * chamfers and the lead-in can be attached to the right element. Curves that CheckLioneContours
 * reports are added in reverse, from end point to start point. When those curves lead the list,
 * the list is first rotated so the profile starts on an ordinary curve. The profile is closed
 * before the starting point is applied, and the chamfer helpers set class-level flags that stay
 * set after the call.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Actcut.ActcutModelManager;
    using Jalvavel.Solrozo.Base;
    using Jalvavel.SolrozoCam.Wrapper.Drafter;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using Wpm.Implement.Manager;
    using Wpm.Schema.Kernel;
    using System.Drawing;
    using ValvoNia.Base;
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base.Tools;

    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        private void DraftCurves(IContext context, List<ICurve3D> curveList, SolrozoCamDrafterConstants.Tooling tooling, SolrozoCamDrafterConstants.SubTooling subTooling, double extraLengthOut = 0, List<PartChamfer> chamferList = null, string tool = null, double toolDepth = 0, StartingPointSolrozo startingPointSolrozo = null, Direction complementarySubtooling = Direction.Auto, SolrozoCamDrafterConstants.MachiningSide? machiningSide = null)
                {                    
            int j = 0;
            int k = 0;
            int le = 0;
            int lu = 0;
            int lo = 0;
            int rotation = 0;
            // Rotation only happens when some curves are in this set but not all of them; with
            // none, or with every curve in it, the list order is kept.
            List<ICurve3D> boundaryArcs = CheckLioneContours(curveList);
            if (boundaryArcs != null && boundaryArcs.Count > 0 && boundaryArcs.Count < curveList.Count)
            {
                int index = 0;
                // Counts only the leading run of listed curves; listed curves later in the list do
                // not move the start.
                while (index < curveList.Count && boundaryArcs.Exists(x => x.Equals(curveList[index])))
                {
                    index = index + 1;
                }

                if (index != 0)
                {
                    List<ICurve3D> rotatedList = new List<ICurve3D>();
                    for (int i = index; i < curveList.Count; i++)
                    {
                        rotatedList.Add(curveList[i]);
                    }
                    for (int i = 0; i < index; i++)
                    {
                        rotatedList.Add(curveList[i]);
                    }
                    curveList = rotatedList;
                    // For [A, B, C, D] with A and B listed, index is 2, the list becomes [C, D, A,
                    // B] and rotation is 2, so the chamfer lookup for C (j = 0) uses id (0 + 2) %
                    // 4 = 2, C's original position.
                    rotation = index;
                }
            }
            bool primero = true;
            foreach (ICurve3D item in curveList)
            {
                if (primero)
                {
                    // The profile's machining side is the integer sum of the tooling value and the
                    // optional side value, so the two enums must be laid out to combine this way.
                    int newMachiningSide = (int)tooling;
                    if (machiningSide != null)
                    {
                        newMachiningSide = newMachiningSide + (int)machiningSide;
                    }

                    // After rotation the first curve is only a listed one when every curve is
                    // listed; that profile then starts at the curve's end point, matching the
                    // reversed direction.
                    if (boundaryArcs == null || !boundaryArcs.Exists(x => x.Equals(item)))
                    {
                        _drafterModule.NewProfile(newMachiningSide, (int)subTooling, extraLengthOut, ((Point2D)item.StartPoint).X, ((Point2D)item.StartPoint).Y);
                    }
                    else
                    {
                        _drafterModule.NewProfile(newMachiningSide, (int)subTooling, extraLengthOut, ((Point2D)item.EndPoint).X, ((Point2D)item.EndPoint).Y);
                    }

                    // k identifies the profile for the kerf setting and for the element walk
                    // below; it must be read right after NewProfile.
                    k = _drafterModule.GetLastCreatedProfile();

                    if (complementarySubtooling != Direction.Auto)
                    {
                        switch (complementarySubtooling)
                        {
                            case Direction.Neutral:
                                _drafterModule.SetProfileNeutralKerf(k);
                                break;
                            case Direction.Left:
                                _drafterModule.SetProfileLeftKerf(k);
                                break;
                            case Direction.Right:
                                _drafterModule.SetProfileRightKerf(k);
                                break;
                            default:
                                break;
                        }
                    }

                    primero = false;
                }

                // Each case adds exactly one element, which keeps le in step with item; a curve
                // type without a case adds nothing while le still advances.
                switch (item.CurveType)
                {
                    case CurveType.Segment:
                        {
                            AddElement(((Point2D)item.EndPoint).X, ((Point2D)item.EndPoint).Y, 0, 0, 0, tool, toolDepth);
                        }
                        break;
                    case CurveType.Arc:
                        {
                            Arc3D arc = (Arc3D)item;
                            if (boundaryArcs == null || !boundaryArcs.Exists(x => x.Equals(arc)))
                            {
                                AddElement(((Point2D)arc.EndPoint).X, ((Point2D)arc.EndPoint).Y, arc.Radius, ((Point2D)arc.Center).X, ((Point2D)arc.Center).Y, tool, toolDepth);
                            }
                            else
                            {
                                // A listed arc is added ending at its start point with the radius
                                // negated, so it is traversed in the opposite direction from the
                                // ordinary arcs above.
                                AddElement(((Point2D)arc.StartPoint).X, ((Point2D)arc.StartPoint).Y, -arc.Radius, ((Point2D)arc.Center).X, ((Point2D)arc.Center).Y, tool, toolDepth);
                            }
                        }
                        break;
                    case CurveType.Circle:
                        {
                            Circle3D circle = (Circle3D)item;
                            AddElement(((Point2D)circle.StartPoint).X, ((Point2D)circle.StartPoint).Y, circle.Radius, ((Point2D)circle.EndPoint).X, ((Point2D)circle.EndPoint).Y, tool, toolDepth);
                        }
                        break;
                }

                if (le == 0)
                {
                    // le is the id of the element just added: FirstElement for the first curve,
                    // then NextElement from the previous id; lo is only carried between these
                    // calls.
                    le = _drafterModule.FirstElement(k, ref lo);
                }
                else
                {
                    le = _drafterModule.NextElement(k, le, ref lo);
                }

                // The chamfer's curve ids are matched against the position in the input list: j, the
                // position after any rotation, shifted back by the rotation offset.
                if (chamferList != null && chamferList.Count > 0)
                {
                    foreach (PartChamfer chamfer in chamferList)
                    {
                        // Only the first chamfer whose ids include this curve is applied.
                        if (chamfer.CurvesId.Contains((j + rotation) % curveList.Count))
                        {
                            SetChamferAndTool(context, chamfer, le);
                            break;
                        }
                    }
                }

                if(startingPointSolrozo != null)
                {
                    // Matches the starting curve by reference and keeps the first match only; if
                    // no curve matches, lu stays 0 and no starting point is set.
                    if(lu == 0 && startingPointSolrozo.Curve == item)
                    {
                        lu = le;
                    }
                }
                j = j + 1;
            }
            _drafterModule.EndProfile();

            if (startingPointSolrozo != null)
            {
                if(lu != 0)
                {
                    // The part is saved only when a starting element was found, and before
                    // SetAttack is called on it.
                    _drafterModule.SaveMachinablePart(true); 
                    SetStartingPoint(context, startingPointSolrozo, lu);
                }               
            }

        }

        /// <summary>
        /// toolDepth takes precedence: any nonzero depth uses the depth call and passes tool even
        /// when it is null; otherwise a non-null tool selects the tool call, and with neither the
        /// plain call is used.
        /// </summary>
        private void AddElement(double x, double y, double radius, double centerX, double centerY, string tool = null, double toolDepth = 0)
        {
            if (toolDepth != 0)
            {
                _drafterModule.AddElementToolDepth(x, y, radius, centerX, centerY, tool, toolDepth);
            }
            else
            {
                if (tool != null)
                {
                    _drafterModule.AddElementTool(x, y, radius, centerX, centerY, tool);
                }
                else
                {
                    _drafterModule.AddElement(x, y, radius, centerX, centerY);
                }
            }
        }

        /// <summary>
        /// Milling looks up the milling tool configured for _cutMachineId; if none is found the
        /// element keeps its chamfer but gets no tool and the pre-bevel flag stays unchanged. Any
        /// other process sets the fixed tool string "Yes" and marks the chamfer height as forced.
        /// </summary>
        private void SetChamferAndTool(IContext context, PartChamfer chamfer, int element)
        {
            ChamferInfo chamferInfo = GetChamferInfo(chamfer);
            _drafterModule.SetChamfer(element, chamferInfo);
            if (chamfer.Process == PartContourProcess.Milling)
            {
                SolrozoCamDrafterRscEditor cutRscEditor = new(context, _cutMachineId);
                string tool = cutRscEditor.GetTool(new SolrozoConstants.ToolCodes.Milling());
                if (!string.IsNullOrEmpty(tool))
                {
                    _drafterModule.SetElementTool(element, tool);
                    _withChamferPreBevel = true;
                }
            }
            else
            {
                _drafterModule.SetElementTool(element, "Yes");
                _chamferHeightForced = true;
            }
        }

        private ChamferInfo GetChamferInfo(PartChamfer chamfer)
        {
           
            // Starts from the chamfer's own values with Angle as upper and Angle2 as lower angle
            // and type None; each case below overrides only the type and, for some sides, the
            // angles, and an unmatched type returns these defaults.
            ChamferInfo chamferInfo = new()
            {
                ChamferType = ChamferType.None,
                HeelHeight = chamfer.HeelHeight,
                HeelPosition = chamfer.HeelPosition,
                Radius = chamfer.Radius,
                LowerAngle = chamfer.Angle2,
                UpperAngle = chamfer.Angle,
                BearingLength = chamfer.HeelWidth
            };

            switch (chamfer.Type)
            {
                case PartChamferType.Bevel:
                    {
                        // For both bevel kinds the near edge keeps Angle as upper angle with no
                        // lower angle, and the other side moves Angle to the lower angle and
                        // zeroes the upper one.
                        if (chamfer.Side == PartChamferSide.NearEdge)
                        {
                            chamferInfo.ChamferType = ChamferType.Lato1InclinatoEspanso;
                            chamferInfo.UpperAngle = chamfer.Angle;
                            chamferInfo.LowerAngle = 0;
                        }
                        else
                        {
                            chamferInfo.ChamferType = ChamferType.Lato2InclinatoEspanso;
                            chamferInfo.UpperAngle = 0;
                            chamferInfo.LowerAngle = chamfer.Angle;
                        }
                    }
                    break;
                case PartChamferType.ContouredBevel:
                    {
                        if (chamfer.Side == PartChamferSide.NearEdge)
                        {
                            chamferInfo.ChamferType = ChamferType.Lato1ContornatoEspanso;
                            chamferInfo.UpperAngle = chamfer.Angle;
                            chamferInfo.LowerAngle = 0;
                        }
                        else
                        {
                            chamferInfo.ChamferType = ChamferType.Lato2ContornatoEspanso;
                            chamferInfo.UpperAngle = 0;
                            chamferInfo.LowerAngle = chamfer.Angle;
                        }
                    }
                    break;
                // Bearing and Custom change only the type and keep the copied heel, radius and
                // angle values.
                case PartChamferType.Bearing:
                    {
                        chamferInfo.ChamferType = ChamferType.BevelFissoEspanso;
                    }
                    break;
                case PartChamferType.Custom:
                    {
                        chamferInfo.ChamferType = ChamferType.PersonalizzatoEspanso;
                    }
                    break;
                case PartChamferType.OxyCutHeel:
                    if (chamfer.Side == PartChamferSide.NearEdge)
                    {
                        chamferInfo.ChamferType = ChamferType.SpigoloBAi;
                        chamferInfo.UpperAngle = chamfer.Angle;
                        chamferInfo.LowerAngle = 0;
                    }
                    else
                    {
                        // The far side of a heel cut sets only the type, so it keeps both copied
                        // angles.
                        chamferInfo.ChamferType = ChamferType.SpigoloBAe;
                    }
                    break;
                case PartChamferType.OxyCutBevel:
                    {
                        if (chamfer.Side == PartChamferSide.NearEdge)
                        {
                            chamferInfo.ChamferType = ChamferType.SpigoloAAi;
                            chamferInfo.UpperAngle = chamfer.Angle;
                            chamferInfo.LowerAngle = chamfer.Angle2;
                        }
                        else
                        {
                            chamferInfo.ChamferType = ChamferType.SpigoloAAe;
                            chamferInfo.UpperAngle = chamfer.Angle2;
                            chamferInfo.LowerAngle = chamfer.Angle;
                        }
                    }
                    break;
                default:
                    break;
            }

            return chamferInfo;
        }

        private void SetStartingPoint(IContext context, StartingPointSolrozo startingPoint, int element)
        {
            // pos is where the attack sits along the element: 1 at the curve's start point and 0
            // at its end point.
            double pos = 1;
            AttackInfo attackInfo = GetAttackInfo(startingPoint, startingPoint.ExtraLenghtIn);
            // A Position within [0, 1] is used as given; any other value falls back to the
            // Location point.
            if (startingPoint.Position >= 0 && startingPoint.Position <= 1)
            {
                pos = startingPoint.Position;
            }
            else
            {
                PointF location = ((StartingPoint)startingPoint).Location;
                Point2D puntoCalculado = new Point2D(location.X, location.Y);
                double lenghtIn = ((Point2D)startingPoint.Curve.StartPoint).DistanceTo(puntoCalculado);
                // Points within 0.01 of either end snap to that end and keep the lead settings
                // from GetAttackInfo.
                if (lenghtIn < 0.01)
                {
                    pos = 1;
                }
                else
                {
                    double lenghtOut = ((Point2D)startingPoint.Curve.EndPoint).DistanceTo(puntoCalculado);
                    if (lenghtOut < 0.01)
                    {
                        pos = 0;
                    }
                    else
                    {
                        // For an interior point alignment is turned off and both lead angles are
                        // set to 45, overriding the values just read.
                        attackInfo.AlignIn = false;
                        attackInfo.AlignOut = false;
                        attackInfo.AngleIn = 45;
                        attackInfo.AngleOut = 45;
                        // Uses straight-line distances to the ends, not length along the curve,
                        // rounded to 0.01: with 3 to the start and 1 to the end, 1 - 3 / (3 + 1)
                        // gives 0.25.
                        pos = ValvoNia.Base.Tools.Math.Round(1 - lenghtIn / (lenghtIn + lenghtOut), 0.01, false);
                    }
                }
            }
            _drafterModule.SetAttack(element, pos, attackInfo);
        }

        private AttackInfo GetAttackInfo(StartingPoint startingPoint, double extraLengthIn = 0)
        {

            // Packs both lead types into one code, lead-in type as tens and lead-out type as
            // units: types 2 and 3 give 23, which must exist as an AttackType value.
            int attackType = (int)startingPoint.LeadIn.Type * 10 + (int)startingPoint.LeadOut.Type;
            AttackInfo attackInfo = new AttackInfo()
            {
                AttackType = (AttackType)attackType,
                AttackMode = AttackMode.Estensione,
                LengthOrRadiusIn = startingPoint.LeadIn.Value,
                LengthOrRadiusOut = startingPoint.LeadOut.Value,
                MaterialType = MaterialType.DaFormare,
            };
            attackInfo.AlignIn = startingPoint.LeadIn?.Align ?? false;
            attackInfo.AlignOut = startingPoint.LeadOut?.Align ?? false;
            // The extra lead-in length is passed in separately rather than read from the starting
            // point.
            attackInfo.ExtraLenghtIn = extraLengthIn;
            return attackInfo;
        }

    }
}
