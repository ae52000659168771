/*
 * Turns a list of 3D curves into one drafter profile: it opens the profile from the first curve,
 * adds one element per curve, and attaches chamfers and an optional lead-in/lead-out attack to the
 * elements it creates. Curves that FindConnectedArcs reports as a drop perimeter are traced in
 * reverse, and the list is rotated so that the profile opens on a curve outside that perimeter.
 * Chamfer and attack data are converted into the drafter's ChamferInfo and AttackInfo types first.
 * Element handles come back from m_DrafterObj in creation order, so elements must be added and
 * then fetched one curve at a time, and EndProfile must come before the attack is set.
 */
using Actcut.ActcutModelManager;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Builds the profile in one pass over the curves, which may be rotated first; only the
        /// first curve's start or end point is used to open the profile, and the rest go through
        /// AddElement. Chamfers and the start point are bound to element handles as each element is
        /// created, but the attack is only set after the profile is closed.
        /// </summary>
        private void AddSingleProfile(IContext context,List<ICurve3D> curveList, SolrozoCamDrafterConstants.Tooling toolingDepth, SolrozoCamDrafterConstants.SubTooling subTooling, double toolDepth = 0, List<PartChamfer> chamferList = null, string toolingDef = null, double toolBias = 0, StartingPointSolrozo startPointSolrozo = null, JoiningStyle kerfType = JoiningStyle.Auto, SolrozoCamDrafterConstants.MachiningSide? machiningSide = null)
        {
            // Profile creation
            int firstElement = default, curElement = default;
            // Per-profile state: materialId is the profile id, startPointIndex holds the element
            // handle chosen for the attack (0 means none yet), curveIndex counts curves processed,
            // and rotation is how far the list was shifted.
            int materialId = default;
            int startPointIndex = default;
            int curveIndex = default;
            int rotation = default;
            List<ICurve3D> dropPerimeterCurves = null;

            // Wrapping the list in an anonymous object lets the code replace it with a rotated
            // copy, so the caller's list is never reordered.
            var tmpCurveList = new {curveList};;
            dropPerimeterCurves = FindConnectedArcs(tmpCurveList.curveList);

            // No rotation happens when there is no drop perimeter, or when its curve count reaches
            // the list's count, because then no curve outside it is left to start from.
            if (dropPerimeterCurves == null ||  dropPerimeterCurves.Count <= 0 || dropPerimeterCurves.Count >= tmpCurveList.curveList.Count)
            {
                // Do nothing    

            }
            else
            { 
                var index = 0;
                {
                    // Find the first curve that is not on the drop perimeter
                    for (index = 0; index < tmpCurveList.curveList.Count; ++index)
                    {
                        // The == comparison on ICurve3D compares references, so only the same
                        // curve instances count as part of the perimeter.
                        if (!dropPerimeterCurves.Exists(c => c == tmpCurveList.curveList[index]))
                            break;
                    }

                    // Example: curves [A,B,C,D] with A and B on the perimeter give index 2, the
                    // list [C,D,A,B] and a rotation of 2; index 0 means the list already starts
                    // off the perimeter.
                    if (index != 0)
                    {
                        // Reorder the curves to start from that curve
                        var tmpCurveList2 = new List<ICurve3D>();
                        for (int i = index; i < tmpCurveList.curveList.Count; i++)
                            tmpCurveList2.Add(tmpCurveList.curveList[i]);
                        for (int i = 0; i < index; i++)
                            tmpCurveList2.Add(tmpCurveList.curveList[i]);

                        tmpCurveList = new
                        {
                            curveList = tmpCurveList2
                        };
                        rotation = index;
                    }
                }
            }

            // Only the first iteration opens the profile, and it needs the curve's coordinates to
            // do so.
            bool firstCurve = true;
            foreach (var o in tmpCurveList.curveList)
            {
                if (firstCurve)
                {
                    // create a new profile
                    int index = (int)toolingDepth;
                    // The tooling enum value and the optional machining side value are added
                    // together to form the profile's tooling index.
                    if (machiningSide != null)
                        index += (int)machiningSide;

                    // A drop perimeter curve is traced from end to start, so its end point is
                    // where the profile opens.
                    if (dropPerimeterCurves == null || !dropPerimeterCurves.Exists(c => c == o))
                        m_DrafterObj.NewProfile((int)index, (int)subTooling, toolDepth, o.StartPoint.X, o.StartPoint.Y);
                    else
                        m_DrafterObj.NewProfile((int)index, (int)subTooling, toolDepth, o.EndPoint.X, o.EndPoint.Y);
                    materialId = m_DrafterObj.GetLastCreatedProfile();
                    // Auto makes no kerf call, so the profile keeps the drafter's own setting;
                    // values other than the three handled cases likewise make no call.
                    if (kerfType != JoiningStyle.Auto)
                    {
                        switch (kerfType)
                        {
                            case JoiningStyle.Neutral:
                                m_DrafterObj.SetProfileNeutralKerf(materialId);
                                break;
                            case JoiningStyle.Left:
                                m_DrafterObj.SetProfileLeftKerf(materialId);
                                break;
                            case JoiningStyle.Right:
                                m_DrafterObj.SetProfileRightKerf(materialId);
                                break;
                        }
                    }
                    firstCurve = false;
                }

                // Segments pass only their end point with zero radius and center, arcs also pass
                // radius and center, and circles pass their start point.
                switch (o.CurveType)
                {
                    case CurveType.Segment:
                        AddElement(o.EndPoint.X, o.EndPoint.Y, 0, 0, 0, toolingDef, toolBias);
                        break;

                    case CurveType.Arc:
                        var arc = (ValvoNia.Cad.Geometry.Geometry3D.Arc3D)o;
                        // A reversed drop perimeter arc ends at its start point, and its negated
                        // radius tells the drafter the direction is flipped.
                        if (dropPerimeterCurves == null || !dropPerimeterCurves.Exists(c => c == arc))
                            AddElement(arc.EndPoint.X, arc.EndPoint.Y, arc.Radius, arc.Center.X, arc.Center.Y, toolingDef, toolBias);
                        else
                            AddElement(arc.StartPoint.X, arc.StartPoint.Y, -arc.Radius, arc.Center.X, arc.Center.Y, toolingDef, toolBias);
                        break;

                    case CurveType.Circle:
                        var circle = (ValvoNia.Cad.Geometry.Geometry3D.Circle3D)o;
                        // For a circle the circle's center fills the center slots of AddElement.
                        AddElement(circle.StartPoint.X, circle.StartPoint.Y, circle.Radius, circle.Center.X, circle.Center.Y, toolingDef, toolBias);
                        break;
                }

                // Retrieve the element just created
                if (firstElement == 0)
                {
                    // firstElement actually holds the handle of the latest element: it is 0 until
                    // the first element is fetched, and each NextElement call advances from the
                    // previous handle, so the fetches must stay in step with the AddElement calls.
                    firstElement = m_DrafterObj.FirstElement(materialId, ref curElement);
                }
                else
                {
                    firstElement = m_DrafterObj.NextElement(materialId, firstElement, ref curElement);
                }

                
                // Manage chamfers
                if (chamferList != null && chamferList.Count > 0)
                {
                    // Example: with 5 curves rotated by 2, the element at curveIndex 0 is checked
                    // against CurvesId 2, which is its position in the caller's list.
                    foreach (var chamfer in chamferList)
                    {
                        // curveIndex counts positions in the possibly rotated list; the rotation
                        // offset maps it back to the original order that CurvesId refers to. Only
                        // the first chamfer that matches is applied to the element.
                        if (chamfer.CurvesId.Contains((curveIndex + rotation) % tmpCurveList.curveList.Count))
                        {
                            // The chamfer goes on the element handle just fetched, that is, the
                            // element built from the current curve.
                            AddNewChamfer(context, chamfer, firstElement);
                            break;
                        }
                    }
                }

                if (startPointSolrozo != null)
                {
                    // A startPointIndex of 0 means not yet found, so the first element built from
                    // startPointSolrozo.Curve wins.
                    if (startPointIndex == 0 && startPointSolrozo.Curve == o)
                        startPointIndex = firstElement;
                }
                curveIndex++;
            }

            // The profile is closed before any attack is set, because the attack refers to an
            // element of the finished profile.
            m_DrafterObj.EndProfile();

            if (startPointSolrozo != null)
            {
                if (startPointIndex != 0)
                {
                    // The machinable part is saved before CreateNewStartPoint sets the attack on
                    // the element found during the loop; no start point curve matched if
                    // startPointIndex is still 0.
                    m_DrafterObj.SaveMachinablePart(true);
                    CreateNewStartPoint(context, startPointSolrozo, startPointIndex);
                }
            }
        }

        /// <summary>
        /// Picks one drafter call: a nonzero toolBias always uses AddElementToolDepth, even when
        /// toolingDef is null; otherwise a non-null toolingDef uses AddElementTool, and plain
        /// AddElement is the fallback.
        /// </summary>
        private void AddElement(double x, double y, double radiusOrBulge, double centerOrXend, double yend, string toolingDef = null, double toolBias = 0)
        {
            if(toolBias != 0)
            {
                m_DrafterObj.AddElementToolDepth(x, y, radiusOrBulge, centerOrXend, yend, toolingDef, toolBias);
            }
            else if (toolingDef != null)
            {
                m_DrafterObj.AddElementTool(x, y, radiusOrBulge, centerOrXend, yend, toolingDef);
            }
            else
            {
                m_DrafterObj.AddElement(x, y, radiusOrBulge, centerOrXend, yend);
            }
        }

        /// <summary>
        /// Sets the converted chamfer on the element, then chooses the element's tool and raises
        /// one of the PrepBevel flags according to the chamfer's process.
        /// </summary>
        private void AddNewChamfer(IContext context, PartChamfer chamfer, int element)
        {
            var chamferInfo = GetChamferInfoConverted(chamfer);
            m_DrafterObj.SetChamfer(element, chamferInfo);
            if (chamfer.Process == PartContourProcess.Milling)
            {
                var rscEditor = new SolrozoCamDrafterRscEditor(context, m_CutMachineId);
                var millingTool = rscEditor.GetTool(new SolrozoConstants.ToolCodes.Milling(), null);
                // For milling, an empty tool from the resource lookup leaves the element's tool
                // and PrepBevelPrecut as they were.
                if (!string.IsNullOrEmpty(millingTool))
                {
                    m_DrafterObj.SetElementTool(element, millingTool);
                    PrepBevelPrecut = true;
                }
            }
            else
            {
                // Any process other than milling clears the element's tool with an empty string
                // and flags the part for PrepBevel.
                m_DrafterObj.SetElementTool(element, "");
                PrepBevel = true;
            }
        }

        // Chamfer convertion
        private ChamferInfo GetChamferInfoConverted(PartChamfer chamfer)
        {
            // Starts as a direct copy of the chamfer's values with ChamferType None, so a chamfer
            // type not handled below keeps None and the copied angles.
            var chamferInfoConverted = new ChamferInfo
            {
                ChamferType = ChamferType.None,
                HeelHeight = chamfer.HeelHeight,
                HeelPosition = chamfer.HeelPosition,
                Radius = chamfer.Radius,
                LowerAngle = chamfer.Angle2,
                UpperAngle = chamfer.Angle,
                BearingLength = chamfer.HeelWidth
            };

            // Each case picks the drafter type and then, where the side matters, moves the single
            // angle into UpperAngle for the bottom side or into LowerAngle for any other side.
            switch (chamfer.Type)
            {
                case PartChamferType.Bevel:
                    if (chamfer.Side == PartChamferSide.Bottom)
                    {
                        chamferInfoConverted.ChamferType = ChamferType.Lato1InclinatoEspanso;
                        chamferInfoConverted.UpperAngle = chamfer.Angle;
                        chamferInfoConverted.LowerAngle = 0;
                    }
                    else
                    {
                        chamferInfoConverted.ChamferType = ChamferType.Lato2InclinatoEspanso;
                        chamferInfoConverted.UpperAngle = 0;
                        chamferInfoConverted.LowerAngle = chamfer.Angle;
                    }
                    break;

                case PartChamferType.ContouredBevel:
                    if (chamfer.Side == PartChamferSide.Bottom)
                    {
                        chamferInfoConverted.ChamferType = ChamferType.Lato1ContornatoEspanso;
                        chamferInfoConverted.UpperAngle = chamfer.Angle;
                        chamferInfoConverted.LowerAngle = 0;
                    }
                    else
                    {
                        chamferInfoConverted.ChamferType = ChamferType.Lato2ContornatoEspanso;
                        chamferInfoConverted.UpperAngle = 0;
                        chamferInfoConverted.LowerAngle = chamfer.Angle;
                    }
                    break;

                case PartChamferType.Bearing:
                    chamferInfoConverted.ChamferType = ChamferType.BevelFissoEspanso;
                    break;

                case PartChamferType.Custom:
                    chamferInfoConverted.ChamferType = ChamferType.PersonalizzatoEspanso;
                    break;

                // An OxyCutHeel on a side other than bottom keeps the copied angles: Angle as
                // upper and Angle2 as lower.
                case PartChamferType.OxyCutHeel:
                    if (chamfer.Side == PartChamferSide.Bottom)
                    {
                        chamferInfoConverted.ChamferType = ChamferType.SpigoloBAi;
                        chamferInfoConverted.UpperAngle = chamfer.Angle;
                        chamferInfoConverted.LowerAngle = 0;
                    }
                    else
                    {
                        chamferInfoConverted.ChamferType = ChamferType.SpigoloBAe;
                    }
                    break;

                case PartChamferType.OxyCutBevel:
                    // An OxyCutBevel keeps Angle as upper and Angle2 as lower on the bottom side,
                    // and swaps them for any other side.
                    if (chamfer.Side == PartChamferSide.Bottom)
                    {
                        chamferInfoConverted.ChamferType = ChamferType.SpigoloAAi;
                        chamferInfoConverted.UpperAngle = chamfer.Angle;
                        chamferInfoConverted.LowerAngle = chamfer.Angle2;
                    }
                    else
                    {
                        chamferInfoConverted.ChamferType = ChamferType.SpigoloAAe;
                        chamferInfoConverted.UpperAngle = chamfer.Angle2;
                        chamferInfoConverted.LowerAngle = chamfer.Angle;
                    }
                    break;

                // A Bilinear chamfer also fills StartAngle and EndAngle, while keeping the copied
                // upper and lower angles.
                case PartChamferType.Bilinear:
                    chamferInfoConverted.ChamferType = ChamferType.DoppioArcoEspanso;
                    chamferInfoConverted.StartAngle = chamfer.Angle;
                    chamferInfoConverted.EndAngle = chamfer.Angle2;
                    break;
            }

            return chamferInfoConverted;
        }

        /// <summary>
        /// Sets the attack on the given element at a position on its curve, where 1 is at the
        /// curve's start and 0 at its end.
        /// </summary>
        private void CreateNewStartPoint(IContext context, StartingPointSolrozo startPoint, int profileElementIndex)
        {
            // Manage attacks
            double position = 0;
            Point2D startPointPosition = null;
            var attackInfoConverted = GetAttackInfoConverted(startPoint, startPoint.ExtraLenghtIn);
            // Only a Position outside 0 to 1 is worked out from Location; a value of exactly 0 or
            // 1 is used as given.
            if (startPoint.Position < 0 || startPoint.Position > 1)
            {
                startPointPosition = new Point2D(startPoint.Location.X, startPoint.Location.Y);
                var distanceToStart = startPoint.Curve.StartPoint.DistanceTo(startPointPosition);
                // Points within 0.01 of an end snap to that end and keep the lead alignment and
                // angles that came from the start point.
                if (distanceToStart < 0.01)
                {
                    position = 1;
                }
                else
                {
                    var distanceToEnd = startPoint.Curve.EndPoint.DistanceTo(startPointPosition);
                    if (distanceToEnd < 0.01)
                    {
                        position = 0;
                    }
                    else
                    {
                        attackInfoConverted.AlignIn = false;
                        attackInfoConverted.AlignOut = false;
                        attackInfoConverted.AngleIn = 45;
                        attackInfoConverted.AngleOut = 45;
                        // Example: 3 from the start and 1 from the end give 1 - 3/4 = 0.25; these
                        // are straight-line distances to the two ends, not lengths along the
                        // curve.
                        position = ValvoNia.Base.Tools.Math.Round(1 - distanceToStart / (distanceToStart + distanceToEnd), 0.01, false); // normalize the position between 0 and 1
                    }
                }
            }
            else
            {
                position = startPoint.Position;
            }

            // The position and attack data are sent to the drafter for the element found while
            // building the profile.
            m_DrafterObj.SetAttack(profileElementIndex, position,  attackInfoConverted);
        }

        /// <summary>
        /// Builds the drafter attack from the lead-in and lead-out, always in Estensione mode with
        /// MaterialType DaFormare.
        /// </summary>
        private AttackInfo GetAttackInfoConverted(StartingPoint startingPoint, double extraLenghtIn = 0)
        {
            // The attack code puts the lead-in type in the tens digit and the lead-out type in the
            // units digit; for example, types 2 and 3 give 23, which is cast to AttackType.
            int attackType = ((int)startingPoint.LeadIn.Type * 10) + ((int)startingPoint.LeadOut.Type);
            return new AttackInfo()
            {
                AttackType = (AttackType)attackType,
                AttackMode = AttackMode.Estensione,
                AlignIn = startingPoint.LeadIn?.Align == true,
                AlignOut = startingPoint.LeadOut?.Align == true,
                LengthOrRadiusIn = startingPoint.LeadIn.Value,
                LengthOrRadiusOut = startingPoint.LeadOut.Value,
                MaterialType = MaterialType.DaFormare,
                ExtraLenghtIn = extraLenghtIn
            };
        }
    }
}
