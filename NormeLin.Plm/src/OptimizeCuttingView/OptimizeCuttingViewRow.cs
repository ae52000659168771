/*
 * Checks one piece being placed on a cutting bar against the settings of the bar's workstation. A
 * failure marks the bar row invalid with BAR_NO_VALID = 1 and keeps one translated message.
 * CheckPartsValidity runs its tests in a fixed order: supported length, bar weight, web height,
 * hole tools, trusquin limits, hole technologies, equivalent-line count, macro counts,
 * post-drilling cut sharing, notch tools, explicit notches with authorized setups, and alveolar
 * beams. The private properties above it give readable names to shared row state that the check
 * reads and grows. Hole-tool lists, distinct piece ids, macro counters, required notch tools and
 * the authorized-setup list are not cleared here, so each call builds on what earlier calls on the
 * same row gathered. A failing test writes the message only if none is stored yet, but it always
 * sets BAR_NO_VALID, so the text of the first failure is the one that stays.
 */
using Data = NormeLin;
namespace NormeLin.Plm.OptimizeCuttingView {
    using WorkstationType = ValvoNia.Base.WorkstationType; // this piece names the workstation-type namespace
    using System;
    using System.ComponentModel;
    using System.Linq;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.LinearNesting;
    using NormeLin.Plm.WorkshopDisplay;
    using Jalvavel.Processes.Base;
using Core = ValvoNia;

    using Profile_Category = ValvoNia.Base.Enums.Profile_Category;
    using ToolType = ValvoNia.Base.Enums.ToolType;
    using CncHoleTechnologies = NormeLin.Plm.Enums.CncHoleTechnologies;

    /// <summary>
    /// Row with calculated columns
    /// </summary>
    public partial class OptimizeCutting : OptimizeCuttingViewRow, Core.Base.Collections.IExpandParentObject<OptimizeCuttingItem>, Core.Base.Collections.IExpandParentObject, Core.Base.Collections.IExpandObject, ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem {
        // this piece names the workstation check state that the other pieces keep under other names
        private object workstationExtraMaterialMsgError { get => objectValue01; set => objectValue01 = value; }
        private NormeLin.Plm.Ws.Ws_Row workstationType { get => wsRow; set => wsRow = value; }
        private bool workstationValidHoles { get => flag05; set => flag05 = value; }
        private int workstationWebHoleMax { get => intValue05; set => intValue05 = value; }
        private int workstationWebBackHoleMax { get => intValue06; set => intValue06 = value; }
        private int workstationFlangeTopHoleMax { get => intValue07; set => intValue07 = value; }
        private int workstationFlangeBottomHoleMax { get => intValue08; set => intValue08 = value; }
        private bool workstationValidTruAile { get => flag03; set => flag03 = value; }
        private bool workstationForceFreeTrusquinAxe { get => flag04; set => flag04 = value; }
        private int workstationMaxPierresAlie { get => intValue01; set => intValue01 = value; }
        private int workstationMaxPierresAilieBas { get => intValue02; set => intValue02 = value; }
        private int workstationMaxPierresAme { get => intValue03; set => intValue03 = value; }
        private int workstationMaxPierresAilleHaut { get => intValue04; set => intValue04 = value; }
        private double workstationMinHeightTruAlie { get => doubleValue03; set => doubleValue03 = value; }
        private bool workstationEquivalentLine { get => flag06; set => flag06 = value; }
        private int workstationEquivalentlineMax { get => intValue09; set => intValue09 = value; }
        /// <summary>
        /// Distinct PCE_ID values of the pieces checked so far. The equivalent-line test adds each
        /// new id once and compares the count of this list with workstationEquivalentlineMax.
        /// </summary>
        private System.Collections.Generic.List<int> workstationEquivalentlineParts { get => ges; set => ges = value; }
        /// <summary>
        /// There is one hole-tool list per face, and each collects the tools of every checked
        /// piece. Their counts feed the per-face hole maxima, and their contents feed the trusquin
        /// and technology tests.
        /// </summary>
        private NormeLin.Plm.Nestdet.HoleToolList workstationWebHoleTools { get => geo; set => geo = value; }
        private NormeLin.Plm.Nestdet.HoleToolList workstationWebBackHoleTools { get => gep; set => gep = value; }
        private NormeLin.Plm.Nestdet.HoleToolList workstationFlangeTopHoleTools { get => geq; set => geq = value; }
        private NormeLin.Plm.Nestdet.HoleToolList workstationFlangeBottomHoleTools { get => ger; set => ger = value; }
        private NormeLin.Plm.Nestdet.NotchToolList workstationRequiredNotchTools { get => ggh; set => ggh = value; }
        private System.Collections.Generic.HashSet<CncHoleTechnologies> workstationMachinesHolesTechnology { get => cncHoleTechnologies; set => cncHoleTechnologies = value; }
        private System.Collections.Generic.List<ValvoNia.Base.Enums.SetupWorkstation> workstationSectorRow { get => notchSetupWorkstations; set => notchSetupWorkstations = value; }
        private System.Collections.Generic.List<ValvoNia.Base.Enums.SetupWorkstation> workstationSetupWorkstation_OffByProfileInfosRow { get => ggc; set => ggc = value; }
        private WksCuttingTechno workstationMarkingTechnology { get => cuttingTechno; set => cuttingTechno = value; }
        private bool workstationCheckMaxMarking { get => flag11; set => flag11 = value; }
        private bool workstationIncompatibleLaserOxyCutDefinedBrotherhood { get => flag02; set => flag02 = value; }
        /// <summary>
        /// Macro counters filled by the WS_TYPint 5 and 11 branch of CheckPartsValidity.
        /// holesNumber counts saw macros, and the other two count laser and oxycut macros. They
        /// only grow here.
        /// </summary>
        private int holesNumber { get => intValue10; set => intValue10 = value; }
        private int macroNumberLaser { get => intValue11; set => intValue11 = value; }
        private int macroNumberOxycut { get => intValue12; set => intValue12 = value; }
        /// <summary>
        /// The workstation's tool table. CheckPartsValidity copies it with ToTable on each call
        /// that reaches the hole checks and disposes of the copy afterwards.
        /// </summary>
        private System.Data.DataView workstationValid => dataView02;
        /// <summary>
        /// Both members call GetWsType on every access, so the workstation type is read again at
        /// each use.
        /// </summary>
        private ValvoNia.Base.WorkstationType.WsType _workstationType => GetWsType();
        private ValvoNia.Base.WorkstationType.WsType GetWorkstationType() => GetWsType();
        private SuspendManager suspendTracker => suspendManager;
        private LinearNestingList<OptimizeCuttingItem> workstationBarList => childRows; // the bar's pieces, that RecheckBar checks one by one
        private NormeLin.Base.Profile.Profile_Row workstationPartProfileType => profileRow;
        // the settings that LoadWorkstationParameters reads as flag09, doubleValue04, doubleValue05, gel and no other piece reads, in the order
        // this check reads them; doubleValue05 is also GetNbBarOnPacket's weightCnc ("Poids max"), 99999 = no limit
        private bool SupportedSectionEnable => flag09;
        private double supportedSectionLengthMax => doubleValue04;
        private double workstationVolumeMax => doubleValue05;
        private double workstationWebHMax => doubleValue06;
        private bool gsRow => CNC_NOTCH_ANGLE_CUTTING; // GetSetupWs(withCut) takes it, as LinearAuto does
        /// <summary>
        /// Forwards to SplitPartsAndSetDelta with the bar's notch and sawing-macro values. The
        /// setup test calls it right after changing BAR_SUPN.
        /// </summary>
        private void ActionForceSetupWorkstation(int notch, int sawingMacro) => SplitPartsAndSetDelta(notch, sawingMacro);
        // RecheckBar clears the message (objectValue01) once before the pieces are checked, so that the first message is kept across them;
        // what it clears besides is the bool flag20, which nothing else reads: the error flag this reset stands for
        private void ResetExtraMaterialError() => flag20 = false;
        /// <summary>
        /// Static forwarder to CreateNewHoleToolFromDictionary. It builds a hole tool from the
        /// piece's hole, the workstation tool table, the thickness of the face the hole lies on,
        /// and the material id.
        /// </summary>
        private static NormeLin.Plm.Nestdet.HoleTool CreateHoleTool(NormeLin.Plm.Nestdet.HoleTool holeTool, System.Data.DataTable dataTable, double flangeHeight, int persoID) => CreateNewHoleToolFromDictionary(holeTool, dataTable, flangeHeight, persoID);
        /// <summary>
        /// Check part's parameters validity in accordance with workstation parameters
        /// </summary>
        /// <param name="part"></param>
        private void CheckPartsValidity(OptimizeCuttingItem part) {
            ResetExtraMaterialError();
  
            // The bar's workstation id, which falls back to 0 when WS_ID does not convert. Every
            // per-workstation query on the piece below uses it.
            int workstationId = barRow.WS_ID.ToInt32(0);
            if (SupportedSectionEnable) {
                // Compares the whole bar length, not the piece length, with the supported-section
                // limit. The test only runs while SupportedSectionEnable is set.
                if (BarLength > supportedSectionLengthMax) {
                    if (workstationExtraMaterialMsgError == null)
                        workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible - Longueur surface appui trop grande!!!");
                    barRow.BAR_NO_VALID = 1;
                }
            }

            // The 99999.0 sentinel skips the weight test, and so does a nest row whose MAT_ID is
            // DBNull.
            if (workstationVolumeMax != 99999.0 && NestDorrevikRow.MAT_ID != DBNull.Value) {
                //calcul poids max supporté par le poste en fonction de volume max et de la densité de la matière
                if (NestDorrevikRow.ProfileRow != null) {
                    //calcul du poids threoriue
                    if ((NestDorrevikRow.ProfileRow.GetWeight(BarLength, 0, MaterialRow.MAT_DENS.ToDouble(0)) - workstationVolumeMax) > 1.0) {
                        if (workstationExtraMaterialMsgError == null)
                            workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible - Volume barre trop lourd !!!");
                        barRow.BAR_NO_VALID = 1;
                    }
                }
            }

            //Contrôle de la hauteur max de l'âme du profil
            if (ProfileRow != null)
                if (ProfileRow.PRF_CAT.ToProfileCategory() == Profile_Category.IPN || ProfileRow.PRF_CAT.ToProfileCategory() == Profile_Category.IPE)
                    if (_workstationType == WorkstationType.WsType.LaserCutting)
                        if (ProfileRow.PRF_H.ToDouble(0) > workstationWebHMax) {
                            if (workstationExtraMaterialMsgError == null)
                                workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible - Hauteur maximale de l'âme du profil dépassée!!!");
                            barRow.BAR_NO_VALID = 1;
                        }

            // Hole tools are gathered only when at least one of the three hole tests below will
            // use them. Otherwise the four lists keep their previous content.
            if (workstationValidHoles || workstationValidTruAile || workstationMachinesHolesTechnology.Count > 0) {
                using (var dtWrkTools = workstationValid.ToTable()) {
                    // Each face's hole diameters are taken after the piece's symmetry is applied.
                    // Each one becomes a tool with the thickness of its face: web thickness for
                    // both web lists, and top or bottom flange thickness for the flange lists.
                    foreach (NormeLin.Plm.Nestdet.HoleTool diameter in part.BradavanWebDiametersAfterPartSymmetry(workstationId)) {
                        var item = CreateHoleTool(diameter, dtWrkTools, Cam3dProfile.GetWebThickness(false), MAT_ID.ToInt32());
                        // CustomUnionWith with a one-item array merges the tool into a list that
                        // persists across calls, so the list grows over all pieces checked so far.
                        workstationWebHoleTools.CustomUnionWith(new[] { item });
                    }
                    foreach (NormeLin.Plm.Nestdet.HoleTool diameter in part.BradavanBackWebDiametersAfterPartSymmetry(workstationId)) {
                        var item = CreateHoleTool(diameter, dtWrkTools, Cam3dProfile.GetWebThickness(false), MAT_ID.ToInt32());
                        workstationWebBackHoleTools.CustomUnionWith(new[] { item });
                    }
                    foreach (NormeLin.Plm.Nestdet.HoleTool diameter in part.BradavanTopFlangeDiametersAfterPartSymmetry(workstationId)) {
                        var item = CreateHoleTool(diameter, dtWrkTools, Cam3dProfile.GetTopFlangeThickness(false), MAT_ID.ToInt32());
                        workstationFlangeTopHoleTools.CustomUnionWith(new[] { item });
                    }
                    foreach (NormeLin.Plm.Nestdet.HoleTool diameter in part.BradavanBottomFlangeDiametersAfterPartSymmetry(workstationId)) {
                        var item = CreateHoleTool(diameter, dtWrkTools, Cam3dProfile.GetBottomFlangeThickness(false), MAT_ID.ToInt32());
                        workstationFlangeBottomHoleTools.CustomUnionWith(new[] { item });
                    }
                }

                if (workstationValidHoles) {
                    // One face over its maximum is enough to reject the bar. The message names the
                    // piece through PCE_NAM.
                    if (workstationWebHoleTools.Count > workstationWebHoleMax ||
                        workstationWebBackHoleTools.Count > workstationWebBackHoleMax ||
                        workstationFlangeTopHoleTools.Count > workstationFlangeTopHoleMax ||
                        workstationFlangeBottomHoleTools.Count > workstationFlangeBottomHoleMax) {
                        if (workstationExtraMaterialMsgError == null) {
                            workstationExtraMaterialMsgError = part.PCE_NAM.ToString() + " - " + Traduction.TradWord("Poste incompatible avec les trous!!!");
                        }
                        barRow.BAR_NO_VALID = 1;
                    }
                }

                //Contrôle de la hauteur limite pour poste avec trusquin
                if (workstationValidTruAile) {
                    bool heightTooLow = false;
                    // The upper-flange trusquin height is tested first. The web height is read
                    // only when the flange height is absent or high enough. An absent (null)
                    // height never fails.
                    double? minTruAlieSup = part.NestDetRow.MinHeightTruAileSup(workstationId);
                    if (minTruAlieSup != null && minTruAlieSup.Value < workstationMinHeightTruAlie) {
                        heightTooLow = true;
                    } else {
                        double? minTruAme = part.NestDetRow.MinHeightTruAme(workstationId);
                        if (minTruAme != null && minTruAme.Value < workstationMinHeightTruAlie)
                            heightTooLow = true;
                    }
                    // Fails on a too-low height, on any face list whose CheckTrusquinMax rejects
                    // the maximum paired with it here, or on the free-axis case below.
                    if (heightTooLow ||
                        workstationWebHoleTools.CheckTrusquinMax(workstationMaxPierresAlie) == false ||
                        workstationFlangeTopHoleTools.CheckTrusquinMax(workstationMaxPierresAilieBas) == false ||
                        workstationWebBackHoleTools.CheckTrusquinMax(workstationMaxPierresAme) == false ||
                        workstationFlangeBottomHoleTools.CheckTrusquinMax(workstationMaxPierresAilleHaut) == false ||

                        (workstationWebHoleTools.CheckTrusquinMax(1) == true &&
                        workstationForceFreeTrusquinAxe == true &&
                        part.NestDetRow.WebHoleOnAxis(workstationId) == false)) {
                        if (workstationExtraMaterialMsgError == null) {
                            workstationExtraMaterialMsgError = part.PCE_NAM.ToString() + " - " + Traduction.TradWord("Poste incompatible avec les perçages sur aile, l'axe du profilé et le trusquinage!!!");
                        }
                        barRow.BAR_NO_VALID = 1;
                    }
                }

                if (workstationMachinesHolesTechnology.Count > 0) {

                    // All four face lists are scanned. Only the drilling, punching and cutting
                    // tool types map to a CncHoleTechnologies value, and any other type is
                    // ignored.
                    foreach (var item in new[] { workstationWebHoleTools, workstationWebBackHoleTools, workstationFlangeTopHoleTools, workstationFlangeBottomHoleTools }) {
                        foreach (var hole in item) {
                            CncHoleTechnologies? cncTechno = null;
                            if (hole.ToolType == ToolType.Drilling) {
                                cncTechno = CncHoleTechnologies.Drilling;
                            }
                            else if (hole.ToolType == ToolType.Punching) {
                                cncTechno = CncHoleTechnologies.Punching;
                            }
                            else if (hole.ToolType == ToolType.Cutting) {
                                cncTechno = CncHoleTechnologies.Cutting;
                            }
                            if (cncTechno != null) {
                                // A technology the workstation does not list rejects the bar. The
                                // loops keep running, but the message keeps the first missing
                                // technology found.
                                if (!workstationMachinesHolesTechnology.Contains(cncTechno.Value)) {
                                    if (workstationExtraMaterialMsgError == null) {
                                        workstationExtraMaterialMsgError = part.PCE_NAM.ToString() + " - " + Traduction.TradWord("Poste incompatible avec les perçages, la pièce centrale contient le type de perçage") + " - " + Traduction.TradWord(cncTechno.Value.ToString());
                                    }
                                    barRow.BAR_NO_VALID = 1;
                                }
                            }
                        }
                    }
                }
            }

            //calcul des sommes d'equivalence ligne
            if (workstationEquivalentLine) {
                // IndexOf keeps the list free of duplicates. With a maximum of 2 and pieces 10,
                // 12, 10 and 15, the list becomes 10, 12, 15, and only the fourth piece fails.
                if (workstationEquivalentlineParts.IndexOf(part.NestDetRow.PCE_ID.ToInt32(0)) == -1) {
                    workstationEquivalentlineParts.Add(part.NestDetRow.PCE_ID.ToInt32(0));
                }

                //test si equivalence ligne pas dépassé seulement si equivalence ligne cochée
                if (workstationEquivalentlineParts.Count > workstationEquivalentlineMax) {
                    if (workstationExtraMaterialMsgError == null) {
                        workstationExtraMaterialMsgError = part.PCE_NAM.ToString() + " - " + Traduction.TradWord("Poste incompatible, nombre de pièces différentes trop importants");
                    }
                    barRow.BAR_NO_VALID = 1;
                }
            }

            //calcul nombre de macros
            if (workstationType.WS_TYPint == 5 || workstationType.WS_TYPint == 11) {
                for (int i = 0; i < part.NestDetRow.GetManager().Cam.Macro.Count; i++) {
                    switch (part.NestDetRow.GetManager().Cam.Macro[i].type) {
                        //Macro sciage
                        case Core.Cad.Cam.Blocs.MacroType.Saw:
                            holesNumber++;
                            break;
                        //Macro laser
                        case Core.Cad.Cam.Blocs.MacroType.Laser:
                            this.macroNumberLaser++;
                            break;
                        //Macro oxycoupage
                        case Core.Cad.Cam.Blocs.MacroType.Oxycut:
                            macroNumberOxycut++;
                            break;
                    }
                }

                //vérification du nombre de macro max (incompatibilité si valeur > 0) pour cadencier
                if (workstationMarkingTechnology != WksCuttingTechno.Nothing && workstationMarkingTechnology != WksCuttingTechno.FastMarking) {
                    if (workstationCheckMaxMarking == false) {
                        if ((workstationMarkingTechnology == WksCuttingTechno.Laser && macroNumberLaser > 0) ||
                            (workstationMarkingTechnology == WksCuttingTechno.Oxycutting && macroNumberOxycut > 0)) {
                            //Ajoute message d'erreur uniquement s'il n'y en a pas déjé
                            if (workstationExtraMaterialMsgError == null) {
                                workstationExtraMaterialMsgError = part.PCE_NAM.ToString() + " - " + Traduction.TradWord("Poste incompatible, Marquage plus autorisé");
                            }
                            barRow.BAR_NO_VALID = 1;
                        }
                    }
                }

                //Test si le poste autorise marquage laser, oxycoupage et ilots de découpes en mêmes temps
                if (workstationIncompatibleLaserOxyCutDefinedBrotherhood == false) {
                    // Unless the workstation allows both, having at least one laser macro and one
                    // oxycut macro in the accumulated totals rejects the bar. It uses the same
                    // message as the marking test.
                    if (macroNumberLaser > 0 && macroNumberOxycut > 0) {
                        //Ajoute message d'erreur uniquement s'il n'y en a pas déjé
                        if (workstationExtraMaterialMsgError == null) {
                            workstationExtraMaterialMsgError = part.PCE_NAM.ToString() + " - " + Traduction.TradWord("Poste incompatible, Marquage plus autorisé");
                        }
                        barRow.BAR_NO_VALID = 1;
                    }
                }



            }

            //--- Contrôle des opérations de perçages post découpe ---
            if (barRow.BAR_NO_VALID.ToInt32(0) == 0) {
                // The test also needs WS_TYPint 3, workstationFlagContinue at 1, and a known
                // profile that is not an angle.
                if (workstationType.WS_TYPint == 3) {//Gestion du post perçage qui autorise le partage de macro
                    if (workstationFlagContinue.ToInt32(0) == 1) { //On vérifie uniquement si le poste passe ŕ "Continu" (poste 3)
                        if (workstationPartProfileType != null) {
                            if (workstationPartProfileType.GetCategory().IsAngle() == false) {
                                // Compares the checked piece with every other piece on the bar, by
                                // reference. For each side it asks whether either of its two
                                // breaks has flange cuts and whether either has web cuts.
                                for (int i = 0; i < workstationBarList.Count; i++) {
                                    OptimizeCuttingItem barWorkstationRow = ( workstationBarList)[i];
                                    if (barWorkstationRow != part) {//Pour éviter la comparaison du tronçon sur lui-męme
                                        LinearNestingBreakTooling barWorkstationBreak;
                                        bool barWorkstationBreakFlanges;
                                        bool barWorkstationBreakWebs;

                                        LinearNestingBreakTooling barBreak;
                                        bool barBreakFlanges;
                                        bool barBreakWebs;

                                        //Test des troncons en cours pour valider le partage des macros
                                        barWorkstationBreak = barWorkstationRow.BackBreak;
                                        if (barWorkstationBreak.IsFlangeCuts() || barWorkstationRow.FrontBreak.IsFlangeCuts())
                                            barWorkstationBreakFlanges = true;
                                        else
                                            barWorkstationBreakFlanges = false;

                                        barWorkstationBreak = barWorkstationRow.BackBreak;
                                        if (barWorkstationBreak.IsWebCuts() || barWorkstationRow.FrontBreak.IsWebCuts())
                                            barWorkstationBreakWebs = true;
                                        else
                                            barWorkstationBreakWebs = false;

                                        //Test des troncons en cours de controle
                                        barBreak = part.BackBreak;
                                        if (barBreak.IsFlangeCuts() || part.FrontBreak.IsFlangeCuts())
                                            barBreakFlanges = true;
                                        else
                                            barBreakFlanges = false;

                                        barBreak = part.BackBreak;
                                        if (barBreak.IsWebCuts() || part.FrontBreak.IsWebCuts())
                                            barBreakWebs = true;
                                        else
                                            barBreakWebs = false;

                                        // The pieces clash only when one side's breaks cut flanges
                                        // alone and the other side's breaks cut webs alone. For
                                        // example, another piece cutting only flanges fails
                                        // against this piece cutting only webs, while a side
                                        // cutting both, or neither, passes.
                                        if (barWorkstationBreakFlanges) {
                                            if (barWorkstationBreakWebs == false) {
                                                if (barBreakWebs && barBreakFlanges == false) {
                                                    //Ce cas est incompatible entre ailes et ame
                                                    if (workstationExtraMaterialMsgError == null) {
                                                        workstationExtraMaterialMsgError = part.PCE_NAM.ToString() + " - " + Traduction.TradWord("Sciages post-percage incompatibles avec un troncon identique aile/âme");
                                                    }
                                                    barRow.BAR_NO_VALID = 1;
                                                    // break leaves the loop over the bar's pieces, so no
                                                    // further piece is compared once one clash is found.
                                                    break;
                                                }
                                            }
                                        }
                                        if (barWorkstationBreakWebs) {
                                            if (barWorkstationBreakFlanges == false) {
                                                if (barBreakFlanges && barBreakWebs == false) {
                                                    //Ce cas est incompatible entre ailes et ame
                                                    if (workstationExtraMaterialMsgError == null) {
                                                        workstationExtraMaterialMsgError = part.PCE_NAM.ToString() + " - " + Traduction.TradWord("Sciages post-percage incompatibles avec un troncon identique aile/âme");
                                                    }
                                                    barRow.BAR_NO_VALID = 1;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Notch tools of each piece that has a NestDetRow are merged into the required set,
            // which persists across calls. The set is queried twice, once to test for null and
            // once to merge.
            if (part.NestDetRow != null) {
                if (part.NestDetRow.BradavanNotchTool(workstationId) != null) {
                    workstationRequiredNotchTools = Data.Plm.Nestdet.NotchToolList.Union(workstationRequiredNotchTools, part.NestDetRow.BradavanNotchTool(workstationId));
                }
            }

            // With BAR_NOTCH 2 on a HoleHandleCutting workstation, the merged notch tools must
            // pass IsValid. This test runs even if the bar is already invalid.
            if (barRow.BAR_NOTCH.ToInt32(0) == 2 && GetWorkstationType() == WorkstationType.WsType.HoleHandleCutting) {
                if (workstationRequiredNotchTools.IsValid() == false) {
                    barRow.BAR_NO_VALID = 1;
                    if (workstationExtraMaterialMsgError == null)
                        workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible, Entaille implicite non compatible");
                }
            }
            //Controle incompatibilité des entailles explicites
            if (barRow.BAR_NOTCH.ToInt32(0) == 3) {
                if (noNotchProfileCompatibility) {
                    if (barRow.BAR_NO_VALID.ToInt32(0) == 0) {
                        // The converter only formats the 1000 and 180 limits in the user's unit
                        // for the messages, and the unit label is added when it is not null or
                        // empty.
                        ValvoNia.Base.Tools.UnitConverter ut = new ValvoNia.Base.Tools.UnitConverter();
                        ut.SP_Unite = Param.Unite;
                        if (workstationBarList.Count > 0) {
                            // hasNconBP starts from the first piece's HaveNotchNdif09 and turns
                            // null as soon as any piece differs, then stays null. True means every
                            // scanned piece has the flag, false means none has it, and null means
                            // the pieces are mixed.
                            bool? hasNconBP = null;
                            // notchedBarState stays null if no piece is notched. It becomes true
                            // at the first notched piece and false at any later unnotched one, and
                            // once false it stays false. For example, notched, plain, notched
                            // gives false.
                            bool? notchedBarState = null;
                            for (int i = 0; i < workstationBarList.Count; i++) {
                                OptimizeCuttingItem barWorkstation = workstationBarList[i];
                                if (i == 0)
                                    hasNconBP = barWorkstation.NestDetRow.HaveNotchNdif09;
                                if (hasNconBP.HasValue && hasNconBP.Value != barWorkstation.NestDetRow.HaveNotchNdif09)
                                    hasNconBP = null;
                                if (barWorkstation.NestDetRow.HaveNotchNdif09) {
                                    if (notchedBarState.HasValue == false)
                                        notchedBarState = true;
                                    // A notched piece shorter than 1000 rejects the bar and ends
                                    // the scan, so hasNconBP and notchedBarState keep the values
                                    // reached up to that piece.
                                    if (barWorkstation.NestDetRow.PCE_LEN.ToDouble() < 1000) {
                                        if (workstationExtraMaterialMsgError == null)
                                            workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible avec profil longueur < ") + "" + ut.SetVal(1000) + (string.IsNullOrEmpty(ut.sLibUnit()) == false ? " " + ut.sLibUnit() : string.Empty) + " !!!";
                                        barRow.BAR_NO_VALID = 1;
                                        break;
                                    }
                                } else if (notchedBarState.HasValue && notchedBarState.Value) {
                                    notchedBarState = false;
                                }
                            }
                            // These three checks run when the flag is true or null, that is, when
                            // all pieces or only some carry it. Each runs only while the bar is
                            // still valid, so at most one of them fires.
                            if (hasNconBP.HasValue == false || hasNconBP.Value) {
                                if (barRow.BAR_NO_VALID.ToInt32(0) == 0) {
                                    if (BAR_TEC.ToEnumType<LinearNestingTec>() == LinearNestingTec.None) {
                                        if (workstationExtraMaterialMsgError == null)
                                            workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible avec profil sans entaille") + " - " + Traduction.TradWord("Poste sans entaille");
                                        barRow.BAR_NO_VALID = 1;
                                    }
                                }

                                if (barRow.BAR_NO_VALID.ToInt32(0) == 0) {
                                    if (BAR_SP.ToDouble() < 180.0) {
                                        if (workstationExtraMaterialMsgError == null)
                                            workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible avec profil sans entaille") + " - " + Traduction.TradWord("Longueur semelles < ") + "" + ut.SetVal(180) + (string.IsNullOrEmpty(ut.sLibUnit()) == false ? " " + ut.sLibUnit() : string.Empty) + " !!!";
                                        barRow.BAR_NO_VALID = 1;
                                    }
                                }

                                if (barRow.BAR_NO_VALID.ToInt32(0) == 0) {
                                    // A null state means no notched piece. Only false, a notched
                                    // run followed by an unnotched piece, rejects the bar.
                                    if (notchedBarState != null) {
                                        //Le profil à des entailles totalement planes
                                        if (notchedBarState.Value == false) {
                                            if (workstationExtraMaterialMsgError == null)
                                                workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible avec profil sans entaille") + " - " + Traduction.TradWord("Entaille(s) planes");
                                            barRow.BAR_NO_VALID = 1;
                                        }
                                    }
                                }
                            }

                            //Contrôle pour validité de l’entaille en fonction de la tâche en cours dans le cadencier
                            if (hasNconBP.HasValue && hasNconBP.Value == true) {
                                if (barRow.BAR_NO_VALID.ToInt32(0) == 0) {
                                    using (var tmptryReadSuspend = suspendTracker.TempResetSuspend()) {
                                        // Exceptions from ComputeLength are swallowed, so BAR_CHU
                                        // is compared with whatever value it holds after the
                                        // attempt.
                                        try { this.ComputeLength(false, false); }
                                        catch {
                                            /*DO NOTHING, ON CAPTURE LES EXCEPTIONS GENEREES PAR GetNconBP PRIVATE TOO SHORT ETC... */
                                        }
                                    }

                                    if (barRow.BAR_CHU.ToDouble() < 1000) {
                                        if (workstationExtraMaterialMsgError == null)
                                            workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible avec profil contenant BP") + " - " + Traduction.TradWord("Longueur BP < ") + "" + ut.SetVal(1000) + (string.IsNullOrEmpty(ut.sLibUnit()) == false ? " " + ut.sLibUnit() : string.Empty) + " !!!";
                                        barRow.BAR_NO_VALID = 1;
                                    }
                                }
                            }
                        }
                    }
                }

                //Test poste autorisé
                if (workstationSectorRow.Count > 0) {
                    var setups = part.NestDetRow.GetSetupWs(gsRow);
                    if (setups.Count > 0) {
                        if (!setups.Contains(SetupWorkstation.NoDefined)) {
                            if (ws_AutorizeExplicitSetup == false) {
                                if (workstationSetupWorkstation_OffByProfileInfosRow.Count > 0) {
                                    // Intersects the list kept across pieces with this piece's
                                    // setups, walking backward so that RemoveAt does not skip
                                    // entries. When the list is empty, it is reseeded from those
                                    // setups of this piece that the workstation allows.
                                    for (int i = workstationSetupWorkstation_OffByProfileInfosRow.Count - 1; i >= 0; i--) {
                                        if (part.NestDetRow.GetSetupWs(gsRow).Contains((workstationSetupWorkstation_OffByProfileInfosRow)[i]) == false)
                                            workstationSetupWorkstation_OffByProfileInfosRow.RemoveAt(i);
                                    }
                                } else {
                                    foreach (var item in part.NestDetRow.GetSetupWs(gsRow)) {
                                        if (workstationSectorRow.Contains(item)) {
                                            workstationSetupWorkstation_OffByProfileInfosRow.Add(item);
                                        }
                                    }
                                }

                                // The first remaining setup drives the bar. Example with allowed
                                // setups A, B, C: piece one with B and C gives the list B, C and
                                // sets BAR_SUPN to B. Piece two with only C leaves C, so BAR_SUPN
                                // changes and SplitPartsAndSetDelta runs. Piece three with only A
                                // empties the list and rejects the bar.
                                if (workstationSetupWorkstation_OffByProfileInfosRow.Count > 0) {
                                    if (barRow.BAR_SUPN.ToInt32(0) != (int)workstationSetupWorkstation_OffByProfileInfosRow[0]) {
                                        barRow.BAR_SUPN = workstationSetupWorkstation_OffByProfileInfosRow[0];
                                        ActionForceSetupWorkstation(barRow.BAR_NOTCH.ToInt32(0), barRow.BAR_SAWING_MACRO.ToInt32(0));
                                    }

                                } else {
                                    if (workstationExtraMaterialMsgError == null)
                                        workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible avec cette pièce");
                                    barRow.BAR_NO_VALID = 1;
                                }
                            }
                        }
                    }
                }
            }

            //Contrôle validité des profils alvéolés
            if (barRow.BAR_NO_VALID.ToInt32(0) == 0) {
                if (Param.AlveolarBeam != string.Empty) {
                    if (workstationBarItemTo != null) {
                        //Contrôle si on ajoute une pièce à un tronçon déjé en cours
                        if ((workstationBarItemTo.AlveolBeamDefinition == null && part.AlveolBeamDefinition != null) ||
                            (workstationBarItemTo.AlveolBeamDefinition != null && part.AlveolBeamDefinition == null) ||
                            (workstationBarItemTo.AlveolBeamDefinition != null && workstationBarItemTo.AlveolBeamDefinition.Equals(part.AlveolBeamDefinition) == false)) {
                            if (workstationExtraMaterialMsgError == null)
                                workstationExtraMaterialMsgError = Traduction.TradWord("Poste incompatible - La pièce à ajouter ne corresponds pas à l\'alvéolage paramétré dans le document cadencier");
                            barRow.BAR_NO_VALID = 1;
                        }
                    }
                }
            }
        }
    }
}
