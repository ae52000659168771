/*
 * Turns a list of 3D curves into one machining profile on wm, then adds chamfers and a
 * lead-in/lead-out (attack) to its elements. NewProfile first rotates the curve list so that it
 * begins at the first curve not returned by CreateContour. It then opens the profile and adds one
 * element per curve through AddCurveToProfile, tracking the element id of each curve as it goes.
 * Matching chamfers are applied through SetChamfer and GetChamferInfo. After EndProfile, if the
 * starting point's curve was found, the part is saved and SetAttack places the attack, with
 * GetAttackInfo supplying the lead settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Actcut.NestingManager;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;
using Actcut.ActcutModelManager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// All curves go into a single profile. When machiningSide is given, its integer value is
        /// added to the tooling code. A kerfPosition of Auto makes no kerf call at all. Chamfers
        /// and the attack are only applied when partChamfers and startingPoint are supplied.
        /// </summary>
        private void NewProfile(IContext context, List<ICurve3D> curveList, SolrozoCamDrafterConstants.Tooling wbTooling, SolrozoCamDrafterConstants.SubTooling wbSubTooling,
            double wbAngle = 0, List<PartChamfer> partChamfers = null, string toolingCode2 = null, double profileDepth2 = 0, StartingPointSolrozo startingPoint = null, sections kerfPosition = sections.Auto, SolrozoCamDrafterConstants.MachiningSide? machiningSide = null)
        {
            int i = 0;
            int index = 0;
            int profileId = 0;
            int startingElement = 0;
            int chamferIndex = 0;
            int attackElement = 0;
            int rotation = 0;
            // Curves that appear in this list are handled in the opposite direction. The profile
            // opens at their end point, and arcs among them are added toward their start point
            // with a negated radius.
            List<ICurve3D> notEntryCurves = CreateContour(curveList);

            // Rotation happens only when some, but not all, curves are in the list. For example,
            // with 5 curves where the first two are listed, startIndex becomes 2, the order
            // becomes 2,3,4,0,1 and rotation is 2.
            if (notEntryCurves != null && notEntryCurves.Count > 0 && notEntryCurves.Count < curveList.Count)
            {
                int startIndex;
                // The comparison is by reference, because == on interface-typed operands compares
                // references. startIndex stops at the first curve not found in notEntryCurves.
                for (startIndex = 0; startIndex < curveList.Count; startIndex++)
                {
                    if (!notEntryCurves.Exists(x => x == curveList[startIndex]))
                        break;
                }

                // When startIndex is 0, the list already starts at an unlisted curve, so nothing
                // is rotated and rotation stays 0.
                if (startIndex != 0 && curveList.Count > startIndex)
                {
                    List<ICurve3D> newCurveList = new List<ICurve3D>();
                    for (i = startIndex; i < curveList.Count; i++)
                        newCurveList.Add(curveList[i]);

                    for (int j = 0; j < startIndex; j++)
                        newCurveList.Add(curveList[j]);

                    curveList = newCurveList;
                    rotation = startIndex;
                }
            }

            // The flag makes the profile open once, at the first curve of the possibly rotated
            // list. Every later curve is appended to that same profile.
            bool newProfile = true;
            foreach (ICurve3D curve in curveList)
            {
                if (newProfile)
                {
                    int toolToAssign = (int)wbTooling;
                    if (machiningSide.HasValue)
                        toolToAssign += (int)machiningSide.Value;
                    if (notEntryCurves != null && notEntryCurves.Exists(x => x == curve))
                        wm.NewProfile(toolToAssign, (int)wbSubTooling, wbAngle, ((Point2D)curve.EndPoint).X, ((Point2D)curve.EndPoint).Y);
                    else
                        wm.NewProfile(toolToAssign, (int)wbSubTooling, wbAngle, ((Point2D)curve.StartPoint).X, ((Point2D)curve.StartPoint).Y);

                    profileId = wm.GetLastCreatedProfile();
                    // Auto has no case in the switch and makes no call, so the profile keeps
                    // whatever kerf wm assigns by default.
                    if (kerfPosition != sections.Auto)
                        switch (kerfPosition)
                        {
                            case sections.Neutral:
                                wm.SetProfileNeutralKerf(profileId);
                                break;
                            case sections.Left:
                                wm.SetProfileLeftKerf(profileId);
                                break;
                            case sections.Right:
                                wm.SetProfileRightKerf(profileId);
                                break;
                        }
                    newProfile = false;
                }

                switch (curve.CurveType)
                {
                    case CurveType.Segment:
                        // A radius and centre of zero mark a straight element that ends at the
                        // segment's end point.
                        AddCurveToProfile(((Point2D)curve.EndPoint).X, ((Point2D)curve.EndPoint).Y, 0, 0, 0, toolingCode2, profileDepth2);
                        break;
                    case CurveType.Arc:
                        var arc = (Arc3D)curve;
                        if (notEntryCurves == null || !notEntryCurves.Exists(x => x == arc))
                            AddCurveToProfile(((Point2D)arc.EndPoint).X, ((Point2D)arc.EndPoint).Y, arc.Radius, ((Point2D)arc.Center).X, ((Point2D)arc.Center).Y, toolingCode2, profileDepth2);
                        else
                            AddCurveToProfile(((Point2D)arc.StartPoint).X, ((Point2D)arc.StartPoint).Y, -arc.Radius, ((Point2D)arc.Center).X, ((Point2D)arc.Center).Y, toolingCode2, profileDepth2);
                        break;
                    // A full circle is added as a single element that starts and ends at its start
                    // point.
                    case CurveType.Circle:
                        var circle = (Circle3D)curve;
                        // For a circle, the centre arguments carry the circle's centre.
                        AddCurveToProfile(((Point2D)circle.StartPoint).X, ((Point2D)circle.StartPoint).Y, circle.Radius, ((Point2D)circle.Center).X, ((Point2D)circle.Center).Y, toolingCode2, profileDepth2);
                        break;
                }

                // A value of 0 means no element has been visited yet. The first curve takes
                // FirstElement, and each later curve steps on from the previous id with
                // NextElement. This keeps startingElement in step with the curve just added, and
                // it must run after the element is added.
                if (startingElement == 0)
                    startingElement = wm.FirstElement(profileId, ref chamferIndex);
                else
                    startingElement = wm.NextElement(profileId, startingElement, ref chamferIndex);

                // The modulo maps the rotated position back to the original one. With 5 curves and
                // rotation 2, index 3 gives (3+2)%5 = 0, the first curve of the original list.
                if (partChamfers != null && partChamfers.Count > 0)
                {
                    foreach (PartChamfer partChamfer in partChamfers)
                    {
                        // Chamfers are matched by position in the original list, not by curve Id.
                        // The rotation offset maps each element back to its original position.
                        // Only the first matching chamfer is applied.
                        if (partChamfer.CurvesId.Contains((index + rotation) % curveList.Count))
                        {
                            SetChamfer(context, partChamfer, startingElement);
                            break;
                        }
                    }
                }

                if (startingPoint != null)
                {
                    // The attack goes on the first element whose curve is the same object as
                    // startingPoint.Curve. Later matches are ignored.
                    if (attackElement == 0 && startingPoint.Curve == curve)
                        attackElement = startingElement;
                }
                index++;
            }
            // The attack is applied only after the profile is closed and the part has been saved.
            // If no curve matched startingPoint.Curve, attackElement stays 0 and no attack is set.
            wm.EndProfile();
            if (startingPoint != null)
            {
                if (attackElement != 0)
                {
                    wm.SaveMachinablePart(true);
                    SetAttack(context, startingPoint, attackElement);
                }
            }
        }

        /// <summary>
        /// The choice goes in this order. A nonzero depth uses the tool-and-depth call, passing
        /// toolingCode2 even when it is null. Otherwise a non-null tool code uses the tool call,
        /// and the plain call is used when neither is given.
        /// </summary>
        private void AddCurveToProfile(double x, double y, double r, double xCenter, double yCenter, string toolingCode2 = null, double profileDepth2 = 0)
        {
            if (profileDepth2 != 0)
                wm.AddElementToolDepth(x, y, r, xCenter, yCenter, toolingCode2, profileDepth2);
            else
                if (toolingCode2 != null)
                wm.AddElementTool(x, y, r, xCenter, yCenter, toolingCode2);
            else
                wm.AddElement(x, y, r, xCenter, yCenter);
        }

        /// <summary>
        /// The chamfer geometry is set first, then a tool is assigned to the same element. For
        /// milling, the tool is looked up through the resource editor, and the element tool is set
        /// and aek raised only when a non-empty code comes back. Every other process gets the
        /// default V tool and raises aej.
        /// </summary>
        private void SetChamfer(IContext context, PartChamfer partChamfer, int elementId)
        {
            ChamferInfo chamfer = GetChamferInfo(partChamfer);
            string chamferTool = null;
            wm.SetChamfer(elementId, chamfer);

            if (partChamfer.Process == PartContourProcess.Milling)
            {
                SolrozoCamDrafterRscEditor rscEditor = new SolrozoCamDrafterRscEditor(context, wl);
                chamferTool = rscEditor.GetTool(new SolrozoConstants.ToolCodes.Milling(), null);
                if (!string.IsNullOrEmpty(chamferTool))
                {
                    wm.SetElementTool(elementId, chamferTool);
                    aek = true;
                }
            }
            else
            {
                wm.SetElementTool(elementId, SolrozoCamDrafterDefaults.VtoolCode);
                aej = true;
            }
        }

        private ChamferInfo GetChamferInfo(PartChamfer partChamfer)
        {
            // Every field is first copied from the part chamfer under the BevelEspanso type. Any
            // PartChamferType without a case below keeps these values unchanged.
            ChamferInfo chamfer = new ChamferInfo
            {
                ChamferType = ChamferType.BevelEspanso,
                HeelHeight = partChamfer.HeelHeight,
                HeelPosition = partChamfer.HeelPosition,
                Radius = partChamfer.Radius,
                LowerAngle = partChamfer.Angle2,
                UpperAngle = partChamfer.Angle,
                BearingLength = partChamfer.HeelWidth
            };

            switch (partChamfer.Type)
            {
                case PartChamferType.Simple:
                    // Right-side chamfers put Angle on the upper angle and zero the lower one.
                    // Left-side chamfers do the reverse, so one side is always zero.
                    if (partChamfer.Side == PartChamferSide.Right)
                    {
                        chamfer.ChamferType = ChamferType.Lato1InclinatoEspanso;
                        chamfer.LowerAngle = 0;
                        chamfer.UpperAngle = partChamfer.Angle;
                    }
                    else
                    {
                        chamfer.ChamferType = ChamferType.Lato2InclinatoEspanso;
                        chamfer.UpperAngle = 0;
                        chamfer.LowerAngle = partChamfer.Angle;
                    }
                    break;

                case PartChamferType.ContouredBevel:
                    if (partChamfer.Side == PartChamferSide.Right)
                    {
                        chamfer.ChamferType = ChamferType.Lato1ContornatoEspanso;
                        chamfer.LowerAngle = 0;
                        chamfer.UpperAngle = partChamfer.Angle;
                    }
                    else
                    {
                        chamfer.ChamferType = ChamferType.Lato2ContornatoEspanso;
                        chamfer.LowerAngle = partChamfer.Angle;
                        chamfer.UpperAngle = 0;
                    }
                    break;

                // Bearing and Custom change only the type and keep the copied angles, heel and
                // radius values.
                case PartChamferType.Bearing:
                    chamfer.ChamferType = ChamferType.BevelFissoEspanso;
                    break;

                case PartChamferType.Custom:
                    chamfer.ChamferType = ChamferType.PersonalizzatoEspanso;
                    break;

                case PartChamferType.OxyCutHeel:
                    // On the right, the lower angle is cleared. The left branch keeps the copied
                    // values, so UpperAngle is Angle and LowerAngle is Angle2.
                    if (partChamfer.Side == PartChamferSide.Right)
                    {
                        chamfer.ChamferType = ChamferType.SpigoloBAi;
                        chamfer.UpperAngle = partChamfer.Angle;
                        chamfer.LowerAngle = 0;
                    }
                    else
                    {
                        chamfer.ChamferType = ChamferType.SpigoloBAe;
                    }
                    break;

                case PartChamferType.OxyCutBevel:
                    // The right side keeps Angle on top and Angle2 below, and the left side swaps
                    // them.
                    if (partChamfer.Side == PartChamferSide.Right)
                    {
                        chamfer.ChamferType = ChamferType.SpigoloAAi;
                        chamfer.UpperAngle = partChamfer.Angle;
                        chamfer.LowerAngle = partChamfer.Angle2;
                    }
                    else
                    {
                        chamfer.ChamferType = ChamferType.SpigoloAAe;
                        chamfer.UpperAngle = partChamfer.Angle2;
                        chamfer.LowerAngle = partChamfer.Angle;
                    }
                    break;

                // Bilinear also fills StartAngle and EndAngle from the two angles, on top of the
                // copied upper and lower angles.
                case PartChamferType.Bilinear:
                    chamfer.ChamferType = ChamferType.DoppioArcoEspanso;
                    chamfer.StartAngle = partChamfer.Angle;
                    chamfer.EndAngle = partChamfer.Angle2;
                    break;
            }
            return chamfer;
        }

        /// <summary>
        /// A Position between 0 and 1 inclusive is used as given. Any other value is derived from
        /// the stored location. Within 0.01 of the curve's start it gives 1, and within 0.01 of its
        /// end it gives 0. Between the two, the position is 1 - dStart/(dStart+dEnd), rounded to a
        /// 0.01 step. For example, dStart 3 and dEnd 1 give 1 - 3/4 = 0.25.
        /// </summary>
        private void SetAttack(IContext context, StartingPointSolrozo startingPoint, int elementId)
        {
            double position = 0;
            AttackInfo attack = GetAttackInfo(startingPoint, startingPoint.ExtraLenghtIn);
            if (startingPoint.Position >= 0 && startingPoint.Position <= 1)
                position = startingPoint.Position;
            else
            {
                PointF pointLocation = ((StartingPoint)startingPoint).Location;
                Point2D startingPoint2D = new Point2D(pointLocation.X, pointLocation.Y);
                double startToStart = ((Point2D)startingPoint.Curve.StartPoint).DistanceTo(startingPoint2D);
                if (startToStart < 0.01)
                    position = 1;
                else
                {
                    double endToStart = ((Point2D)startingPoint.Curve.EndPoint).DistanceTo(startingPoint2D);
                    if (endToStart < 0.01)
                        position = 0;
                    else
                    {
                        // For a point inside the curve, alignment is switched off and both lead
                        // angles are forced to 45, whatever GetAttackInfo produced.
                        attack.AlignIn = false;
                        attack.AlignOut = false;
                        attack.AngleIn = 45;
                        attack.AngleOut = 45;
                        position = ValvoNia.Base.Tools.Math.Round(1 - (startToStart / (startToStart + endToStart)), 0.01, false);
                    }
                }
            }
            wm.SetAttack(elementId, position, attack);
        }

        private AttackInfo GetAttackInfo(StartingPoint startingPoint, double extraLength = 0)
        {
            // The two lead types are packed into one AttackType value. For example, an in type of
            // 2 and an out type of 3 give 23. LeadIn and LeadOut must be non-null, because their
            // Type and Value are read without a null check.
            int leadType = (int)startingPoint.LeadIn.Type * 10 + (int)startingPoint.LeadOut.Type;

            return new AttackInfo
            {
                AttackType = (AttackType)leadType,
                AttackMode = AttackMode.Estensione,
                LengthOrRadiusIn = startingPoint.LeadIn.Value,
                LengthOrRadiusOut = startingPoint.LeadOut.Value,
                AlignIn = startingPoint.LeadIn?.Align ?? false,
                AlignOut = startingPoint.LeadOut?.Align ?? false,
                MaterialType = MaterialType.DaFormare,
                ExtraLenghtIn = extraLength,
            };
        }
    }
}
