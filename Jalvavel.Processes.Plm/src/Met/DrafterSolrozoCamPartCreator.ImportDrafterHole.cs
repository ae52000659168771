/*
 * Decides, for a hole read from the drafter drawing, which processing scheme the machine will
 * apply and which tool code it carries, and builds an extra milling hole to go with a tapping hole
 * when one is needed. ImportDrafterHole may reject very small holes, forces line processing for
 * sloped holes and for some flanged ones, and asks HoleProcessResolver for a scheme when none is
 * set. It then switches on the resulting process to pick a tool category from the grants, look the
 * tool up through WsParamGetter and mark the hole not imported when nothing fits.
 * GetTappingSlaveHole and CreateMillingSlaveHole are reached from that path for class tool code
 * 58, while SetThroughHoleFlangingToolCode tries two flanging tool codes in turn. The PartHole
 * passed in is changed in place (Process, Status, ToolCode, Quality), and the grants are passed by
 * ref, so HMillEnabled set here is seen by the caller.
 */
namespace Jalvavel.Processes.Plm.Met
{
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using NormeLin.Plm.WSPARAM;
    using System;
    using System.Collections.Generic;
    using Jalvavel.Processes.Base;
    using Jalvavel.Processes.Plm;
    using ValvoNia;
    using Jalvavel.Processes;
    using Jalvavel.Solrozo.Base.Interfaces;
    using Jalvavel.Solrozo.Base;
    using ValvoNia.Base;
    using Jalvavel.Solrozo.Base.Model;
    /// <summary>
    /// Definisce l'implementazione per la creazione dei fori in un pezzo lamiera tramite importazione dal drafter.
    /// </summary>
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {
        /// <summary>
        /// Restituisce la lista dei fori importati dal drafter.
        /// </summary>
        /// <param name="metId">
        /// Id della macchina Met sulla quale apportare le modifiche.
        /// </param>
        /// <param name="technology">
        /// Tecnologia con la quale si importa il foro.
        /// </param>
        /// <param name="drawingPartHole">
        /// Foro in cui si leggono i dati da drafter.
        /// </param>
        /// <param name="solrozoCamDrafterToolingGrants">
        /// La grant
        /// </param>
        /// <param name="toolDiameterOffsetPrecision">
        /// Precisione dell'offset sul diametro utensile.
        /// </param>
        /// <returns>
        /// La lista dei fori slave generati, <c>null</c> se il foro non è importabile.
        /// </returns>
        private List<PartHole> ImportDrafterHole(int metId, string technology, PartHole drawingPartHole, ref SolrozoCamDrafterToolingGrants solrozoCamDrafterToolingGrants,
            double toolDiameterOffsetPrecision)
        {
            // A null return means the hole is rejected, while this list, empty or holding a
            // tapping slave, is returned even on paths that set Status to NotImported, so callers
            // need to check Status as well as the return value.
            List<PartHole> result = new List<PartHole>();
            // Works on a local copy of the process, so that drawingPartHole.Process keeps the
            // drafter value for the change log below and is only overwritten at the end of the
            // method.
            PartHoleProcess partHoleProcess = drawingPartHole.Process;
            PartHoleOptionType partHoleOptionType;
            double depth;
            double diameter;

            // Only for Eis2 machines with no process from the drafter: the diameter, rounded with
            // 2 digits, plus the drafter precision minus the tool offset precision must not drop
            // below zero. For example, a diameter of 0 with precision 0.1 and offset precision 0.2
            // gives -0.1, so the hole is rejected.
            if (this.IsEis2(metId)
                && partHoleProcess == PartHoleProcess.NotSet
                && ValvoNia.Base.Tools.Math.Round(drawingPartHole.Diameter, 2, false) + this.WsParamGetter.GetDrafterPrecision(metId, technology) - toolDiameterOffsetPrecision < 0)
            {
                // Returning before the end leaves drawingPartHole.Process untouched.
                return null;
            }

            // A sloped hole is always set to line processing, whatever the drafter said, and this
            // also keeps it away from the resolver below.
            if (drawingPartHole.SlopedAngle != 0d)
            {
                partHoleProcess = PartHoleProcess.BlindHoleLine;
            }
            else if (drawingPartHole.Depth == 0d && drawingPartHole.Quality == PartHoleQuality.Flanged)
            {
                // A flanged hole with zero depth falls back to line processing only when true
                // holes are not granted. Otherwise its process stays as it came, possibly NotSet,
                // and it goes on to the resolver.
                if (!solrozoCamDrafterToolingGrants.TrueHoleEnabled)
                {
                    partHoleProcess = PartHoleProcess.BlindHoleLine;
                }
            }

            // Rimappiamo le frasi che la macchina non riesce a fare
            if (partHoleProcess == PartHoleProcess.NotSet)
            {
                // The resolver is disposed by the using block, even when Run throws.
                using (HoleProcessResolver holeProcess = new HoleProcessResolver(
                    metId,
                    technology,
                    drawingPartHole,
                    this.WsParamGetter))
                {
                    try
                    {
                        // When Result stays null, the process remains NotSet and is handled later
                        // by the NotSet case of the switch.
                        holeProcess.Run();

                        if (holeProcess.Result != null)
                        {
                            partHoleProcess = holeProcess.Result.Value;
                        }
                        else if (drawingPartHole.Process != PartHoleProcess.NotSet)
                        {
                            partHoleProcess = drawingPartHole.Process;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Resolver failures are only logged and never stop the import. The process
                        // then stays NotSet and takes the same fallback path as an unresolved
                        // hole.
                        this.OnLog(ex);
                    }
                }
            }

            // Logs the old scheme and then the new one, only when the scheme was remapped above.
            if (partHoleProcess != drawingPartHole.Process)
            {
                this.OnLog(
                    LogEventType.Information,
                    Messages.ResPlm.TechnologyProcessSchemeChangingInfo,
                    drawingPartHole.Process,
                    partHoleProcess);
            }

            switch (partHoleProcess)
            {
                case PartHoleProcess.ThroughHoleRoughing:
                case PartHoleProcess.ThroughHoleFinishing:
                case PartHoleProcess.BlindHoleRoughing:
                case PartHoleProcess.BlindHoleFinishing:

                    // A finishing hole with an empty, non-null option list that already has a
                    // countersink is not given a drilling tool. Instead the H-mill grant is
                    // switched on and the break leaves the whole switch, so ToolCode and Status
                    // keep their current values.
                    if (partHoleProcess == PartHoleProcess.ThroughHoleFinishing || partHoleProcess == PartHoleProcess.BlindHoleFinishing)
                    {
                        PartHoleOptions options = drawingPartHole.Options;
                        if (options != null && options.Count == 0)
                        {
                            if (this.CountersinkExists(metId, technology, drawingPartHole, false, toolDiameterOffsetPrecision))
                            {
                                solrozoCamDrafterToolingGrants.HMillEnabled = true;

                                break;
                            }
                        }
                    }

                    // Stays Unknown when the grants block the operation, which also decides the
                    // class code and tool type used by the checks below.
                    ActcutToolCodes toolCode = new SolrozoConstants.ToolCodes.Unknown();
                    depth = drawingPartHole.Depth;
                    // The tool lookup uses the diameter rounded with 1 digit, while depth keeps
                    // its full value.
                    diameter = ValvoNia.Base.Tools.Math.Round(drawingPartHole.Diameter, 1, false);

                    // Through roughing needs the pointing grant. Every other case in this group
                    // needs the drilling grant, and then finishing maps to Drilling and blind
                    // roughing to Punching.
                    if (partHoleProcess == PartHoleProcess.ThroughHoleRoughing)
                    {
                        if (solrozoCamDrafterToolingGrants.PointingEnabled)
                        {
                            toolCode = new SolrozoConstants.ToolCodes.Pointing();
                        }
                        else
                        {
                            // Puntatura disattivata da grant.
                            drawingPartHole.Status = ToolingStatus.NotImported;
                        }
                    }
                    else if (solrozoCamDrafterToolingGrants.DrillingEnabled)
                    {
                        if (partHoleProcess == PartHoleProcess.ThroughHoleFinishing || partHoleProcess == PartHoleProcess.BlindHoleFinishing)
                        {
                            toolCode = new SolrozoConstants.ToolCodes.Drilling();
                        }
                        else
                        {
                            toolCode = new SolrozoConstants.ToolCodes.Punching();
                        }
                    }
                    else
                    {
                        drawingPartHole.Status = ToolingStatus.NotImported;
                    }

                    // The first option, when present, overrides the hole's diameter and depth.
                    // Tapping or countersink options replace the tool code even if a grant had
                    // already marked the hole NotImported, and that status is not reset here.
                    // Other option types keep the tool code chosen above.
                    if (drawingPartHole.Options != null && drawingPartHole.Options.Count > 0)
                    {
                        diameter = ValvoNia.Base.Tools.Math.Round(drawingPartHole.Options[0].Diameter, 1, false);
                        depth = drawingPartHole.Options[0].Depth;

                        switch (partHoleOptionType = drawingPartHole.Options[0].Type)
                        {
                            case PartHoleOptionType.Tapping:
                                toolCode = new SolrozoConstants.ToolCodes.Tapping();
                                break;

                            case PartHoleOptionType.Countersink:
                                toolCode = new SolrozoConstants.ToolCodes.Countersink();
                                // Countersinks are checked with zero depth.
                                depth = 0d;
                                break;
                        }
                    }

                    // Blind finishing passes class code 0 to ChamferExists, while the other
                    // processes pass the class code of the chosen tool.
                    int toolClassCode = 0;
                    // ToolCode is cleared, so at the lookup below it can only be non-empty if
                    // ChamferExists filled it in the meantime.
                    drawingPartHole.ToolCode = string.Empty;

                    if (partHoleProcess != PartHoleProcess.BlindHoleFinishing)
                    {
                        toolClassCode = toolCode.ClassToolCode;
                    }

                    if (toolCode.ToolType.HasValue)
                    {
                        // A failed chamfer check rejects the whole hole before a tool lookup,
                        // leaving Process as the drafter set it.
                        if (!this.ChamferExists(metId, technology, drawingPartHole, toolCode.ToolType.Value, depth, solrozoCamDrafterToolingGrants.TrueHoleEnabled, toolClassCode, false, toolDiameterOffsetPrecision))
                        {
                            return null;
                        }
                    }

                    if (toolCode.ToolType.HasValue)
                    {
                        // Pointing tools never get a tool lookup. For the rest, the lookup runs
                        // only when ToolCode is still empty, using the rounded diameter and
                        // passing the raw drill diameter as the last argument.
                        if (toolCode.ToolType != ToolType.Pointing
                            && string.IsNullOrEmpty(drawingPartHole.ToolCode))
                        {
                            // ___________________________________________________________________________________________________________
                            // Recupera utensile da Wsparam: se non c'è va bloccato.
                            GenericTool tool = this.WsParamGetter.GetTool(
                                               metId,
                                               technology,
                                               toolCode.ToolType.Value,
                                               diameter,
                                               null,
                                               null,
                                                      false,
                                                      0,
                                                      0,
                                                      null,
                                                      false,
                                                      0,
                                                      drawingPartHole.Diameter);

                            // With no tool found, the hole is marked NotImported and rejected, and
                            // ToolCode is left empty.
                            if (tool == null)
                            {
                                drawingPartHole.ToolCode = string.Empty;
                                drawingPartHole.Status = ToolingStatus.NotImported;

                                return null;
                            }

                            // ___________________________________________________________________________________________________________
                            // Codice da associare al foro esportato (non è il codice utensile da associare al fresatore)
                            drawingPartHole.ToolCode = tool.Description;
                        }
                    }

                    // Only class tool code 58 gets a slave hole. The slave is looked up with the
                    // same tool type and the diameter that may have come from the first option.
                    if (toolCode.ClassToolCode == 58)
                    {
                        // Si genera lo slavetool di maschiatura.
                        PartHole slaveTapping = this.GetTappingSlaveHole(metId, technology, drawingPartHole, toolCode.ToolType.Value, diameter);
                        if (slaveTapping != null)
                        {
                            result.Add(slaveTapping);
                        }
                    }

                    break;

                case PartHoleProcess.BlindHoleLine:

                    // The hole goes on only if drilling is granted, or pointing is granted and the
                    // diameter is above the oxy minimum. For example, with drilling off, pointing
                    // on, a diameter of 10 and a minimum of 8, it goes on. Inside this block
                    // drilling is always off, so the hole is always marked NotImported.
                    if (!solrozoCamDrafterToolingGrants.DrillingEnabled
                        && !(solrozoCamDrafterToolingGrants.PointingEnabled
                             && drawingPartHole.Diameter > this.WsParamGetter.GetOxyMinDiameter(metId)))
                    {
                        if (!solrozoCamDrafterToolingGrants.DrillingEnabled)
                        {
                            drawingPartHole.Status = ToolingStatus.NotImported;
                        }

                        break;
                    }

                    // The hole is kept as a plain line hole when it is sloped, true holes are not
                    // granted, it is already flanged, or the parameters do not allow a true hole
                    // for its properties and offset precision.
                    if (drawingPartHole.SlopedAngle != 0d
                        || !solrozoCamDrafterToolingGrants.TrueHoleEnabled
                        || drawingPartHole.Quality == PartHoleQuality.Flanged
                        || !this.WsParamGetter.IsTrueHoleAllowed(metId, technology, new PartHoleProperties(drawingPartHole), toolDiameterOffsetPrecision, false))
                    {
                        break;
                    }

                    // Flanged quality marks the line hole as a true hole.
                    drawingPartHole.Quality = PartHoleQuality.Flanged;

                    break;

                case PartHoleProcess.ThroughRoundHole:
                case PartHoleProcess.NotSet:
                case PartHoleProcess.NotImportable:

                    // Round, unset and non-importable holes become line holes only with the
                    // drilling grant. Without it the process is kept as it is and written back
                    // unchanged.
                    if (solrozoCamDrafterToolingGrants.DrillingEnabled)
                    {
                        partHoleProcess = PartHoleProcess.BlindHoleLine;

                        // A null or any value other than 7 leaves the hole's quality unchanged. A
                        // value of 7 lets an unflanged hole be upgraded to a true hole, when the
                        // grant and the parameters allow it.
                        int? ellipsisLine = this.WsParamGetter.GetCustomEllipsisTooling(metId, technology);

                        // Se il parametro ellipsis enabled è a 7 si valuta il foro vero.
                        if (ellipsisLine == 7)
                        {
                            if (solrozoCamDrafterToolingGrants.TrueHoleEnabled)
                            {
                                if (drawingPartHole.Quality != PartHoleQuality.Flanged)
                                {
                                    if (this.WsParamGetter.IsTrueHoleAllowed(metId, technology, new PartHoleProperties(drawingPartHole), toolDiameterOffsetPrecision, false))
                                    {
                                        drawingPartHole.Quality = PartHoleQuality.Flanged;
                                    }
                                }
                            }
                        }
                    }

                    break;
            }

            // Written back only on paths that reach the end. Every early null return leaves the
            // drafter process in place.
            drawingPartHole.Process = partHoleProcess;

            return result;
        }

        /// <summary>
        /// Restituisce l'eventuale foro in fresa derivato da un foro di maschiatura.
        /// </summary>
        /// <param name="metId">
        /// Id del metaimpianto.
        /// </param>
        /// <param name="technology">
        /// Tecnologia con la quale si chiede lo scarico programma.
        /// </param>
        /// <param name="masterHole">
        /// Foro di maschiatura.
        /// </param>
        /// <param name="toolType">
        /// La tooltype.
        /// </param>
        /// <param name="tappingThreadDiameter">
        /// The tapping Thread Diameter.
        /// </param>
        /// <returns>
        /// Il foro in fresa se serve uno slave, <c>null</c> altrimenti.
        /// </returns>
        private PartHole GetTappingSlaveHole(
            int metId,
            string technology,
            PartHole masterHole,
            ToolType toolType,
            double tappingThreadDiameter)
        {
            // _____________________________________________________________________________________________________________
            // Recupero dell'utensile 
            GenericTool tool = this.WsParamGetter.GetTool(
                               metId,
                               technology,
                               toolType,
                               tappingThreadDiameter,
                                       null,
                                       null,
                               false,
                               0,
                               0,
                               null,
                               false,
                               0,
                               masterHole.Diameter);

            // Without a tool no slave is made, and the master hole is not changed here.
            if (tool == null)
            {
                return null;
            }

            // _____________________________________________________________________________________________________________
            // Verifica se One-Shot è istanziato per l'utensile: se si allora non serve lo slave
            if (!this.WsParamGetter.IsSlaveToolPresent(technology, tool.Description, ToolType.Milling))
            {
                return this.CreateMillingSlaveHole(masterHole, Messages.ResPlm.StandardSingleApproachToDry);
            }

            return null;
        }

        /// <summary>
        /// Restituisce un foro in fresa a partire da uno di maschiatura.
        /// </summary>
        /// <param name="masterHole">
        /// Foro dal quale estrarre le informazioni certe che dovranno essere uguali nel foro slave.
        /// </param>
        /// <param name="toolCode">
        /// Codice utensile desiderato per il foro slave.
        /// </param>
        /// <returns>
        /// Il foro in fresa.
        /// </returns>
        private PartHole CreateMillingSlaveHole(PartHole masterHole, string toolCode)
        {
            // Generazione del foro in fresa.
            PartHole result = new PartHole(PartHoleGeometry.Single)
            {
                Process = PartHoleProcess.BlindHoleLine,
                Diameter = masterHole.Diameter,
                Depth = masterHole.Depth
            };

            // ItemParent dello slave è sempre uguale a quello del master, a prescindere da Road.
            result.ItemParent = masterHole.ItemParent;
            // The tool code comes from the caller, not from a tool lookup.
            result.ToolCode = toolCode;
            // The origin marks the hole as a slave, so it can be told apart from the master.
            result.Origin = ToolingOrigin.DoubleHoleSlave;

            // Recupero informazioni mancanti.
            Path3D path3D = Cam3DHelper.GetWithoutMultiArcs(masterHole.Path3D, Cam3DHelper.GetPlane(masterHole.Plane), null, 0.0001);

            // Only a path that reduces to one circle gives a slave. Any other shape returns null,
            // and the master then gets no milling slave.
            if (path3D.IsCircle(1e-06))
            {
                Circle3D circle = path3D.Curves[0] as Circle3D;

                // If the first curve is not a Circle3D, the slave is still returned, but without
                // reference points.
                if (circle != null)
                {
                    result.RefPoints = new PartHoleRefPoints(masterHole, masterHole.Plane, PartHoleReference.Center, circle.Center, 0);
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Assegna al foro il codice della fresa per il foro vero, oppure lo marca come non importato se non c'è utensile.
        /// </summary>
        /// <param name="metId">
        /// The met id.
        /// </param>
        /// <param name="technology">
        /// The technology.
        /// </param>
        /// <param name="drawingPartHole">
        /// The drawing part hole.
        /// </param>
        /// <param name="drawingPartHoleProperties">
        /// Le proprietà del foro.
        /// </param>
        /// <param name="trueHoleEnabled">
        /// The true hole enabled.
        /// </param>
        /// <param name="diameterOffsetPrecision">
        /// The diameter Offset Precision.
        /// </param>
        /// <param name="dprGenerationMethod">
        /// Metodo di generazione del programma.
        /// </param>
        private void SetThroughHoleFlangingToolCode(
               int metId,
               string technology,
               PartHole drawingPartHole,
               PartHoleProperties drawingPartHoleProperties,
               bool trueHoleEnabled = false,
               double diameterOffsetPrecision = 0d,
               DprGenerationMethod? dprGenerationMethod = null)
        {
            // EPK nesting mode comes from the instance flag. When a generation method is given, it
            // narrows the mode to the Nesting method only, and it never turns the mode on if the
            // flag is off.
            bool epkNesting = this.epk;

            if (epkNesting && dprGenerationMethod.HasValue)
            {
                epkNesting = dprGenerationMethod == DprGenerationMethod.Nesting;
            }

            // The lookup first tries tool code 3 and falls back to code 2 only when no tool is
            // found. All other arguments are the same in both calls.
            int thFlangingDrillToolCode = 3;

            var thFlangingDrill = this.GetHoleTool(
                metId,
                technology,
                drawingPartHole,
                ToolType.ThroughHoleLightFlanging,
                drawingPartHoleProperties,
                thFlangingDrillToolCode,
                true,
                false,
                diameterOffsetPrecision,
                trueHoleEnabled,
                epkNesting,
                false);

            if (thFlangingDrill == null)
            {
                thFlangingDrillToolCode = 2;

                thFlangingDrill = this.GetHoleTool(
                    metId,
                    technology,
                    drawingPartHole,
                    ToolType.ThroughHoleLightFlanging,
                    drawingPartHoleProperties,
                    thFlangingDrillToolCode,
                    true,
                    false,
                    diameterOffsetPrecision,
                    trueHoleEnabled,
                    epkNesting,
                    false);
            }

            // The first tool found supplies ToolCode through its description. If neither code
            // finds a tool, ToolCode is left as it was and the hole is marked NotImported.
            if (thFlangingDrill != null)
            {
                drawingPartHole.ToolCode = thFlangingDrill.Description;
            }
            else
            {
                drawingPartHole.Status = ToolingStatus.NotImported;
            }
        }
    }
}
