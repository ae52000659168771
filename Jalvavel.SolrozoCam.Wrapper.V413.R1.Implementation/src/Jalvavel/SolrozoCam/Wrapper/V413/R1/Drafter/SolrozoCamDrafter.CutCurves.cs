/*
 * Turns a list of 3D curves into one cutting profile in the drafter module, with one element per
 * curve, and then adds chamfers and a lead-in/lead-out attack to those elements. CutCurves drives
 * the work: it reorders the curves, opens the profile on the first curve, adds each element
 * through AddCutElement, tracks element ids with FirstElement and NextElement, and closes the
 * profile with EndProfile. ApplyChamfer and BuildChamferInfo map a PartChamfer onto a ChamferInfo
 * and pick its tool, setting BevelPrecutEnabled or BevelPrepEnabled as they go. ApplyAttack and
 * BuildAttackInfo run only after the profile is ended and the machinable part is saved, and place
 * the attack at a relative position along the chosen element.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Drafter
{
    using System.Collections.Generic;
    using Actcut.ActcutModelManager;
    using Solrozo.Base.Model;
    using ValvoNia.Base;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using Interface;
    using Wpm.Implement.Manager;

    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Only the first curve opens a profile, and every curve, the first included, then becomes
        /// one element of it. Curves returned by CollectUnchainedCurves are written reversed: the
        /// profile starts at their end point, and arcs run back to their start point with a negated
        /// radius. When the starting point's curve is reached, its element id is kept for the
        /// attack applied after the profile is closed.
        /// </summary>
        private void CutCurves(
            IContext context,
            List<ICurve3D> curveList,
            Wrapper.Drafter.SolrozoCamDrafterConstants.Tooling tooling,
            Wrapper.Drafter.SolrozoCamDrafterConstants.SubTooling subtooling,
            double toolDiameter = 0,
            List<PartChamfer> commonChamfers = null,
            string toolName = null,
            double toolDepth = 0,
            StartingPointSolrozo startingPoint = null,
            SolrozoCamDrafter.AlignmentMode kerfMode = SolrozoCamDrafter.AlignmentMode.Auto,
            Wrapper.Drafter.SolrozoCamDrafterConstants.MachiningSide? xschemaProcess = null)
        {
            // ordinamento
            int index = 0, firstIndex = 0, iDMacro = 0, iDElement = 0, elementPosition = 0, startPointIndex = 0;
            var unchainedCurves = this.CollectUnchainedCurves(curveList);

            // The list is rotated only when some curves are unchained but not all of them; if
            // every curve is unchained, or none is, the given order is kept.
            if (unchainedCurves != null && unchainedCurves.Count > 0 && unchainedCurves.Count < curveList.Count)
            {
                // firstIndex counts the unchained curves at the head of the list, and the loop
                // stops at the first chained one. Example: with curves A, B, C, D where A and B
                // are unchained, firstIndex ends at 2.
                while (firstIndex < curveList.Count)
                {
                    if (unchainedCurves.Exists(c => c == curveList[firstIndex]) == false)
                    {
                        break;
                    }

                    firstIndex++;
                }

                if (firstIndex != 0)
                {
                    // The rotation keeps the cyclic order, so A, B, C, D with firstIndex 2 becomes
                    // C, D, A, B and the profile starts on a chained curve. Because curveList now
                    // points to a new list, the caller's list is not changed.
                    var list = new List<ICurve3D>();
                    for (var i = firstIndex; i < curveList.Count; i++)
                    {
                        list.Add(curveList[i]);
                    }

                    for (var i = 0; i < firstIndex; i++)
                    {
                        list.Add(curveList[i]);
                    }

                    curveList = list;
                }
            }

            // The flag makes the profile header and the kerf setting happen once, on the first
            // curve of the list after any rotation.
            var kerfModeEnabled = true;
            foreach (var curve in curveList)
            {
                if (kerfModeEnabled)
                {
                    // The profile code is the tooling value, offset by the machining side value
                    // when one is given.
                    var curveProfile = (int)tooling;
                    if (xschemaProcess != null)
                    {
                        curveProfile += (int)xschemaProcess;
                    }

                    // A chained curve starts the profile at its own start point and an unchained
                    // one at its end point, matching the reversed direction used for arcs below.
                    if (unchainedCurves == null || unchainedCurves.Exists(c => c == curve) == false)
                    {
                        this.drafterModule.NewProfile(curveProfile, (int)subtooling, toolDiameter, ((Point2D)curve.StartPoint).X, ((Point2D)curve.StartPoint).Y);
                    }
                    else
                    {
                        this.drafterModule.NewProfile(curveProfile, (int)subtooling, toolDiameter, ((Point2D)curve.EndPoint).X, ((Point2D)curve.EndPoint).Y);
                    }

                    // The new profile's id is needed for the kerf setting and for walking its
                    // elements with FirstElement and NextElement.
                    iDMacro = this.drafterModule.GetLastCreatedProfile();

                    // Auto leaves the kerf as the drafter module sets it, and only Neutral, Left
                    // and Right call a setter.
                    if (kerfMode != SolrozoCamDrafter.AlignmentMode.Auto)
                    {
                        switch (kerfMode)
                        {
                            case SolrozoCamDrafter.AlignmentMode.Neutral:
                                this.drafterModule.SetProfileNeutralKerf(iDMacro);
                                break;
                            case SolrozoCamDrafter.AlignmentMode.Left:
                                this.drafterModule.SetProfileLeftKerf(iDMacro);
                                break;
                            case SolrozoCamDrafter.AlignmentMode.Right:
                                this.drafterModule.SetProfileRightKerf(iDMacro);
                                break;
                        }
                    }

                    kerfModeEnabled = false;
                }

                switch (curve.CurveType)
                {
                    case ValvoNia.Cad.Geometry.CurveType.Segment:
                        // A segment needs only its end point, so its radius and centre are passed
                        // as zero.
                        this.AddCutElement(
                            ((Point2D)curve.EndPoint).X,
                            ((Point2D)curve.EndPoint).Y,
                            0,
                            0,
                            0,
                            toolName,
                            toolDepth);
                        break;
                    case ValvoNia.Cad.Geometry.CurveType.Arc:
                        var arc = (Arc3D)curve;
                        // A forward arc ends at its end point with a positive radius. An unchained
                        // arc is traced back to its start point with the radius negated, so radius
                        // 5 becomes -5, and that sign is how the reversed direction reaches the
                        // drafter.
                        if (unchainedCurves == null || unchainedCurves.Exists(c => c == arc) == false)
                        {
                            this.AddCutElement(
                                ((Point2D)arc.EndPoint).X,
                                ((Point2D)arc.EndPoint).Y,
                                arc.Radius,
                                ((Point2D)arc.Center).X,
                                ((Point2D)arc.Center).Y,
                                toolName,
                                toolDepth);
                        }
                        else
                        {
                            this.AddCutElement(
                                ((Point2D)arc.StartPoint).X,
                                ((Point2D)arc.StartPoint).Y,
                                -arc.Radius,
                                ((Point2D)arc.Center).X,
                                ((Point2D)arc.Center).Y,
                                toolName,
                                toolDepth);
                        }

                        break;
                    case ValvoNia.Cad.Geometry.CurveType.Circle:
                        var circle = (Circle3D)curve;
                        // For a circle the start point and the centre are passed where an arc would
                        // pass its end point and centre.
                        this.AddCutElement(
                            ((Point2D)circle.StartPoint).X,
                            ((Point2D)circle.StartPoint).Y,
                            circle.Radius,
                            ((Point2D)circle.Center).X,
                            ((Point2D)circle.Center).Y,
                            toolName,
                            toolDepth);
                        break;
                }

                // An iDElement of zero means no element has been fetched yet, so the first pass
                // asks for the profile's first element and each later pass steps on from the
                // previous id.
                if (iDElement == 0)
                {
                    iDElement = this.drafterModule.FirstElement(iDMacro, ref elementPosition);
                }
                else
                {
                    iDElement = this.drafterModule.NextElement(iDMacro, iDElement, ref elementPosition);
                }

                // index is the position in the list after any rotation; with firstIndex it gives the
                // position in the original list, which is matched against CurvesId. Only the first
                // chamfer that lists that position is applied.
                if (commonChamfers != null && commonChamfers.Count > 0)
                {
                    foreach (var chamfer in commonChamfers)
                    {
                        // Example: with five curves and firstIndex 2, index 0 checks position 2,
                        // and index 3 checks (3 + 2) % 5 = 0, the first curve of the original
                        // list.
                        if (chamfer.CurvesId.Contains((index + firstIndex) % curveList.Count))
                        {
                            this.ApplyChamfer(context, chamfer, iDElement);
                            break;
                        }
                    }
                }

                // attacco per punto di partenza
                if (startingPoint != null)
                {
                    // Only the first element whose curve is the starting-point curve is kept,
                    // because startPointIndex is no longer zero once it has been set.
                    if (startPointIndex == 0 && startingPoint.Curve == curve)
                    {
                        startPointIndex = iDElement;
                    }
                }

                index++;
            }

            // The profile is ended before the part is saved and the attack is applied.
            this.drafterModule.EndProfile();

            // No attack is applied when the starting-point curve was not among the cut curves,
            // because startPointIndex then stays zero.
            if (startingPoint != null && startPointIndex != 0)
            {
                this.drafterModule.SaveMachinablePart(true);
                this.ApplyAttack(context, startingPoint, startPointIndex);
            }
        }

        /// <summary>
        /// Picks the drafter call from the tool arguments. A nonzero depth takes priority and
        /// passes the tool name along even when it is null; otherwise a non-null tool name selects
        /// the tool overload, and with neither the plain element is added.
        /// </summary>
        private void AddCutElement(double x, double y, double radius, double centerX, double centerY, string toolName = null, double toolDepth = 0)
        {
            if (toolDepth != 0)
            {
                this.drafterModule.AddElementToolDepth(x, y, radius, centerX, centerY, toolName, toolDepth);
            }
            else if (toolName != null)
            {
                this.drafterModule.AddElementTool(x, y, radius, centerX, centerY, toolName);
            }
            else
            {
                this.drafterModule.AddElement(x, y, radius, centerX, centerY);
            }
        }

        /// <summary>
        /// Receives the element id from CutCurves and sets both the chamfer geometry and the tool
        /// on that element. A milling chamfer takes the milling tool from the resource table for
        /// cutMachineId; if none is found, the chamfer stays set but no tool is assigned and
        /// BevelPrecutEnabled is not raised. Every other process uses the OXY tool and raises
        /// BevelPrepEnabled.
        /// </summary>
        private void ApplyChamfer(IContext context, PartChamfer chamfer, int macroId)
        {
            var solrozoChamfer = SolrozoCamDrafter.BuildChamferInfo(chamfer);

            this.drafterModule.SetChamfer(macroId, solrozoChamfer);

            if (chamfer.Process == PartContourProcess.Milling)
            {
                // ricerca nella tabella della fresa
                var rscEditor = new SolrozoCamDrafterRscEditor(context, this.cutMachineId);
                var toolName = rscEditor.GetTool(new Solrozo.Base.SolrozoConstants.ToolCodes.Milling(), null);
                if (!string.IsNullOrEmpty(toolName))
                {
                    this.drafterModule.SetElementTool(macroId, toolName);
                    this.BevelPrecutEnabled = true;
                }
            }
            else
            {
                this.drafterModule.SetElementTool(macroId, "OXY");
                this.BevelPrepEnabled = true;
            }
        }

        /// <summary>
        /// Gets the chamfer information.
        /// </summary>
        /// <param name="chamfer">The chamfer.</param>
        /// <returns> The chamfer information. </returns>
        private static ChamferInfo BuildChamferInfo(PartChamfer chamfer)
        {
            // These defaults hold for any type the switch leaves untouched: the upper angle comes
            // from Angle, the lower from Angle2, and the heel and bearing data are copied straight
            // from the chamfer. Bearing and Custom change only the type, while OxyCutCountersink
            // and Rebate keep even the BevelEspanso type.
            var solrozoChamfer = new ChamferInfo
            {
                ChamferType = ChamferType.BevelEspanso,
                HeelHeight = chamfer.HeelHeight,
                HeelPosition = chamfer.HeelPosition,
                Radius = chamfer.Radius,
                LowerAngle = chamfer.Angle2,
                UpperAngle = chamfer.Angle,
                BearingLength = chamfer.HeelWidth,
            };

            // Single-sided types put Angle on the chamfer's side and zero the other side. On the
            // near edge Angle is the upper angle and the lower is 0; on the far edge Angle is the
            // lower angle and the upper is 0. Example: a 30 degree far-side Bevel gives lower 30
            // and upper 0.
            switch (chamfer.Type)
            {
                case PartChamferType.Bevel:
                {
                    if (chamfer.Side == PartChamferSide.NearEdge)
                    {
                        solrozoChamfer.ChamferType = ChamferType.Lato1InclinatoEspanso;
                        solrozoChamfer.UpperAngle = chamfer.Angle;
                        solrozoChamfer.LowerAngle = 0;
                    }
                    else
                    {
                        solrozoChamfer.ChamferType = ChamferType.Lato2InclinatoEspanso;
                        solrozoChamfer.LowerAngle = chamfer.Angle;
                        solrozoChamfer.UpperAngle = 0;
                    }

                    break;
                }

                case PartChamferType.ContouredBevel:
                {
                    if (chamfer.Side == PartChamferSide.NearEdge)
                    {
                        solrozoChamfer.ChamferType = ChamferType.Lato1ContornatoEspanso;
                        solrozoChamfer.UpperAngle = chamfer.Angle;
                        solrozoChamfer.LowerAngle = 0;
                    }
                    else
                    {
                        solrozoChamfer.ChamferType = ChamferType.Lato2ContornatoEspanso;
                        solrozoChamfer.LowerAngle = chamfer.Angle;
                        solrozoChamfer.UpperAngle = 0;
                    }

                    break;
                }

                case PartChamferType.Bearing:
                {
                    solrozoChamfer.ChamferType = ChamferType.BevelFissoEspanso;
                    break;
                }

                case PartChamferType.Custom:
                {
                    solrozoChamfer.ChamferType = ChamferType.PersonalizzatoEspanso;
                    break;
                }

                case PartChamferType.OxyCutHeel:
                {
                    if (chamfer.Side == PartChamferSide.NearEdge)
                    {
                        solrozoChamfer.ChamferType = ChamferType.SpigoloBAi;
                        solrozoChamfer.UpperAngle = chamfer.Angle;
                        solrozoChamfer.LowerAngle = 0;
                    }
                    else
                    {
                        // The far-side heel changes only the type, so both default angles stay as
                        // they are.
                        solrozoChamfer.ChamferType = ChamferType.SpigoloBAe;
                    }

                    break;
                }

                case PartChamferType.OxyCutBevel:
                {
                    if (chamfer.Side == PartChamferSide.NearEdge)
                    {
                        solrozoChamfer.ChamferType = ChamferType.SpigoloAAi;
                        solrozoChamfer.UpperAngle = chamfer.Angle;
                        solrozoChamfer.LowerAngle = chamfer.Angle2;
                    }
                    else
                    {
                        // On the far side the two angles swap places compared with the near side:
                        // Angle becomes the lower angle and Angle2 the upper.
                        solrozoChamfer.ChamferType = ChamferType.SpigoloAAe;
                        solrozoChamfer.LowerAngle = chamfer.Angle;
                        solrozoChamfer.UpperAngle = chamfer.Angle2;
                    }

                    break;
                }

                case PartChamferType.OxyCutCountersink:
                {
                    // OxyCut Foratura
                    break;
                }

                case PartChamferType.Rebate:
                {
                    break;
                }

                case PartChamferType.Bilinear:
                {
                    // Besides the default angles, the bilinear type also carries Angle and Angle2
                    // as its start and end angles.
                    solrozoChamfer.ChamferType = ChamferType.DoppioArcoEspanso;
                    solrozoChamfer.StartAngle = chamfer.Angle;
                    solrozoChamfer.EndAngle = chamfer.Angle2;
                    break;
                }
            }

            return solrozoChamfer;
        }

        /// <summary>
        /// The iDMacro argument is the element id recorded by CutCurves. Position is a fraction
        /// along that element and defaults to 1. A stored Position between 0 and 1 inclusive is
        /// used as it is; otherwise the position is derived from the starting point's location.
        /// </summary>
        private void ApplyAttack(IContext context, StartingPointSolrozo startingPoint, int iDMacro)
        {
            const double MinimumValue = 0.01;

            double position = 1;
            var attackMain = SolrozoCamDrafter.BuildAttackInfo(startingPoint, startingPoint.ExtraLenghtIn);

            if (startingPoint.Position >= 0 && startingPoint.Position <= 1)
            {
                position = startingPoint.Position;
            }
            else
            {
                var location = ((StartingPoint)startingPoint).Location;
                var startupPoint = new Point2D(location.X, location.Y);
                var startupPointDistance = ((Point2D)startingPoint.Curve.StartPoint).DistanceTo(startupPoint);
                // A location within 0.01 of the curve start leaves the position at 1, and one
                // within 0.01 of the end gives 0, so the start maps to 1 and the end to 0.
                if (startupPointDistance >= MinimumValue)
                {
                    var endPointDistance = ((Point2D)startingPoint.Curve.EndPoint).DistanceTo(startupPoint);
                    if (endPointDistance < MinimumValue)
                    {
                        position = 0;
                    }
                    else
                    {
                        // For a point inside the curve, the lead-in and lead-out are forced to
                        // unaligned 45 degree angles, and the position comes from the two
                        // distances. Example: 3 from the start and 1 from the end gives 1 - 3 / 4
                        // = 0.25, then rounded with 0.01.
                        attackMain.AlignIn = false;
                        attackMain.AngleIn = 45;
                        attackMain.AlignOut = false;
                        attackMain.AngleOut = 45;

                        position = ValvoNia.Base.Tools.Math.Round(1 - startupPointDistance / (startupPointDistance + endPointDistance), 0.01, false);
                    }
                }
            }

            this.drafterModule.SetAttack(iDMacro, position, attackMain);
        }

        /// <summary>
        /// The attack type code packs both lead types as two decimal digits, with the lead-in in
        /// the tens. Example: lead-in type 2 and lead-out type 1 give 21, which is cast straight to
        /// AttackType. The lengths or radii come from each lead's Value, and extraLenghtIn is
        /// passed through unchanged.
        /// </summary>
        private static AttackInfo BuildAttackInfo(StartingPoint startingPoint, double extraLenghtIn = 0)
        {
            var attackType = (int)startingPoint.LeadIn.Type * 10 + (int)startingPoint.LeadOut.Type;

            return new AttackInfo
            {
                AttackType = (AttackType)attackType,
                AttackMode = AttackMode.Estensione,
                LengthOrRadiusIn = startingPoint.LeadIn.Value,
                AlignIn = startingPoint.LeadIn?.Align ?? false,
                LengthOrRadiusOut = startingPoint.LeadOut.Value,
                AlignOut = startingPoint.LeadOut?.Align ?? false,
                MaterialType = MaterialType.DaFormare,
                ExtraLenghtIn = extraLenghtIn,
            };
        }
    }
}
