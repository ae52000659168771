/*
 * Builds or reuses the processing row for one production entity at a given workstation, way and
 * level. It attaches the tooling that the matching way-validation rows call for, and links the
 * result to the source processing it was produced from. Each candidate row passes a filter, then
 * either reuses the newest processing for the entity, workstation and processing type or creates a
 * new one, then adds or updates its tooling. The caller's bradavanToolingAlreadyDo list is shared
 * state: each activated tool is appended to it, so later rows and later calls treat that tool as
 * already added. After the loop, a non-mandatory processing left without tooling has its part
 * count zeroed, and the row is returned, or the source row when none was made.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using Jalvavel.Logic.Objects;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NormeLin.Plm.Grp_Ws_Way;

namespace NormeLin.Plm.Production
{
    public abstract partial class ProductionEntity
    {
        /// <summary>
        /// Creation d'un processing, recursive si besoin 
        /// </summary>
        /// <param name="bradavanToolingAlreadyDo"> Liste des outils deja ajouté dans la gamme</param>
        /// <param name="skipTooling">Liste des outils a activer ou pas (découpé pour apres finition assemblage)</param>
        public Processing_Row CreateProcess(Processing_Row processingSrc, 
            int wsId, 
            int qty,
            int way,
            List<int> bradavanToolingAlreadyDo,
            int level,
            int mefId,
            out bool transform,
            List<SkipTooling> skipTooling = null,
            bool usedProcessingSrcQuantity = false,
            bool _4Sim=false)
        {
            // qty is scaled by the source's PCS_QTY unless the caller says it already carries it,
            // e.g. qty 2 with a source PCS_QTY of 5 gives 10; processingSrc is dereferenced here,
            // so a caller passing false must supply a source row.
            if (usedProcessingSrcQuantity == false) qty *= processingSrc.PCS_QTY.ToInt32(0);
            Processing_Row processingRow = null;
            bool transferProcessProd = false; //Transfert de processing
            transform = false;
            // A copy is made so that checks scoped to this step see the tools known on entry,
            // while bradavanToolingAlreadyDo itself is the caller's list and grows as tools are
            // activated here.
            List<int> bradavanToolingAlreadyDoForThisProcess = new List<int>(bradavanToolingAlreadyDo);
            // Subcontracting applies only when the SubContracting parameter is off, at least one
            // supplier is loaded and the workstation's WS_CON is 1; when it applies, the reuse
            // lookup below runs again for every row, and activated tools are also reported through
            // AddToolingSubContract.
            bool subContracting = Param.SubContracting == false && processProductionData.SupplierTable.Count > 0 &&
                                  ObjectExtensions.ToInt32(processProductionData.WsTable.FindPrimaryKey(wsId).WS_CON, 0) == 1;

            // Way-validation rows for this exact way, level and workstation drive the whole
            // method; the simulation table replaces the normal one when _4Sim is set.
            DataRow[] wayValidRows = (_4Sim ? this.WayValidTable4Sim : this.WayValidTable).SelectDataRows(
                String.Format(
                    "And wsWayVal.WAY={0} And wsWayVal.WSL_IDX={1} AND wsWayVal.WS_ID={2}",
                    way, level, wsId));

            // With no matching rows processingRow stays null, so CompleteProcessing is called with
            // null and the method returns processingSrc.
            if (wayValidRows != null)
            {
                foreach (DataRow dr in wayValidRows)
                {
                    // skipContinue marks a tool that the caller listed in skipTooling; such a tool
                    // bypasses the CanAddToolingForProductionEntityOnWs checks and later takes its
                    // activation from its list entry.
                    bool skipContinue = false;
                    if (dr["TOL_ID"] != DBNull.Value)
                    {
                        // The probe is built from the tool id with -1 as second argument, so the
                        // match depends on how SkipTooling compares its instances.
                        SkipTooling st = new SkipTooling(ObjectExtensions.ToInt32(dr["TOL_ID"],0), -1);
                        skipContinue = skipTooling != null && skipTooling.Contains(st);
                    }
                    // Rows with OBL_PREVIOUS equal to 1 skip every filter below and are always
                    // processed, even when they carry no tool.
                    if (ObjectExtensions.ToInt32(dr["OBL_PREVIOUS"],0) != 1)
                    {
                        // The filters only apply when WS_PPR_KO is not positive or the processing
                        // type looked up for GRP_WS_WAY_PRE_ID is NonSpecified; otherwise the row
                        // is kept as is.
                        if (ObjectExtensions.ToInt32(dr["WS_PPR_KO"],0) <= 0 ||
                            this.GetProcessingType(ObjectExtensions.ToInt32(dr["GRP_WS_WAY_PRE_ID"],0))==ProcessingWsTyp.NonSpecified)
                        {
                            //Il se peut que ce soit un outil optionel (si self a true et tool == null)
                            if (dr["TOL_ID"] == DBNull.Value || ObjectExtensions.ToInt32(dr["SELF"],0) != 0)
                            {
                                // In this filtered case a row with no tool, or with a non-zero
                                // SELF, contributes nothing and is dropped.
                                continue;
                            }

                            //Il se peut que l'outil ne doive pas être ajouté au workstation (quand c'est au plat et que ka production entity n'est pas au plat)
                            if (!skipContinue &&
                                !this.CanAddToolingForProductionEntityOnWs(ObjectExtensions.ToInt32(dr["TOL_ID"],0), wsId, bradavanToolingAlreadyDoForThisProcess, bradavanToolingAlreadyDo,true,way,processingSrc))
                            {
                                // A tool the entity may not receive on this workstation is dropped
                                // unless it is listed in skipTooling; after this, a tool already
                                // in the caller's list is dropped too unless its ACT_OLD is 3.
                                continue;
                            }
                            
                            //outil qui est déja dans la gamme doit être retiré
                            if (bradavanToolingAlreadyDo.IndexOf(ObjectExtensions.ToInt32(dr["TOL_ID"], 0)) >= 0 && ObjectExtensions.ToInt32(dr["ACT_OLD"],0)!=3) continue;
                        }
                    }

                    //Gerer le self (processus de la prod enty)
                    if (processingRow == null || subContracting)
                    {
                        // In subcontracting mode any earlier pick is discarded, and the
                        // processings for this entity, workstation and type are scanned in PCS_ID
                        // descending order.
                        if (subContracting)
                        {
                            processingRow = null;
                            // on met le meme que le resultat de la creation du process precedent
                            DataRow[]processingRows = processProductionData.ProcessingTable.SelectDataRows(
                            String.Format(@"PDE_ID = {0} and WS_ID={1} and PCS_WS_TYP={2}", this.PDE_ID, wsId, (int)this.GetProcessingType(wsId)), "PCS_ID desc");
                            // A row with a supplier is taken, ending the scan, only when that
                            // supplier carries the current tool in SupplierToolTable. A row
                            // without a supplier is taken but the scan goes on, so without a
                            // matching supplier the supplier-less row with the lowest PCS_ID
                            // remains the pick.
                            foreach (DataRow drProcessing in processingRows)
                            {
                                if (drProcessing["SUP_ID"] !=  DBNull.Value)
                                {
                                    if (((NormeLin.Base.Supplier_Tool.Supplier_Tool_Table)processProductionData.SupplierToolTable).FindPrimaryKey(drProcessing["SUP_ID"], dr["TOL_ID"]) == null)
                                    {
                                        continue;
                                    }
                                    processingRow = drProcessing.ToSpRow<Processing_Row>();
                                    break;
                                }
                                processingRow = drProcessing.ToSpRow<Processing_Row>();

                            }
                        }
                        else
                        {
                            // Outside subcontracting this lookup runs once per call, for the first
                            // row that reaches it; later rows go straight to the tooling step with
                            // the same processingRow.
                            DataRow[] processingRows = processProductionData.ProcessingTable.SelectDataRows(
                                String.Format(@"PDE_ID = {0} and WS_ID={1} and PCS_WS_TYP={2}", this.PDE_ID, wsId, (int)this.GetProcessingType(wsId)), "PCS_ID desc");
                            if (processingRows != null && processingRows.Length > 0)
                            {
                                // The newest processing is reused unless ProcessingSrcTable
                                // reports it as a child of processingSrc, in which case a new
                                // processing is created below; with no source it is always reused.
                                if (processingSrc == null ||
                                    !this.processProductionData.ProcessingSrcTable.ProcessIsChildren(ObjectExtensions.ToInt32(processingSrc.PCS_ID, 0), ObjectExtensions.ToInt32(processingRows[0]["PCS_ID"], 0)))
                                {
                                    processingRow = processingRows[0].ToSpRow<Processing_Row>();
                                }
                            }
                        }
                        
                        // A processing was found, so its quantity, tooling, part count, source
                        // link and KO value are updated instead of creating a new row.
                        if (processingRow != null)
                        {
                            // A reused, non-subcontracted processing that already has a positive
                            // quantity accumulates, e.g. PCS_QTY 4 plus qty 6 gives 10; otherwise
                            // its quantity is replaced and it is moved to wsId.
                            if (processingRow.PCS_QTY.ToInt32(0) > 0 && subContracting == false)
                            {
                                processingRow.PCS_QTY = processingRow.PCS_QTY.ToInt32(0) + qty;
                            }
                            else
                            {
                                processingRow.PCS_QTY = qty;
                                processingRow.WS_ID = wsId;
                                // Only for a NonSpecified workstation type is the row's tool
                                // attached here, and only when it is not yet in the caller's list
                                // and CanAddToolingForProductionEntityOnWs allows it.
                                if (dr["TOL_ID"] !=  DBNull.Value && this.GetProcessingType(wsId) ==
                                    ProcessingWsTyp.NonSpecified && bradavanToolingAlreadyDo.IndexOf(ObjectExtensions.ToInt32(dr["TOL_ID"],0)) < 0 &&
                                    this.CanAddToolingForProductionEntityOnWs(ObjectExtensions.ToInt32(dr["TOL_ID"], 0), wsId, bradavanToolingAlreadyDoForThisProcess,
                                        bradavanToolingAlreadyDo,false,way))
                                {
                                    
                                    //Add if not exist
                                    var procTool = this.processProductionData.ProcessingToolingTable.FindById(ObjectExtensions.ToInt32(processingRow.PCS_ID,0), ObjectExtensions.ToInt32(dr["TOL_ID"],0));
                                    // An existing tooling row gets its quantity refreshed from
                                    // TOL_QTY, but it counts as done only when it is already
                                    // active with PCT_ACT 1 and not yet listed.
                                    if (procTool != null)
                                    {
                                        procTool.PCT_QTY = ObjectExtensions.ToInt32(dr["TOL_QTY"], 0);
                                        if (ObjectExtensions.ToInt32(procTool.PCT_ACT, 0) == 1 &&
                                            (bradavanToolingAlreadyDo.IndexOf(ObjectExtensions.ToInt32(procTool.TOL_ID, 0)) < 0))
                                        {
                                              // For a trimming tool, WsIdCut records this
                                              // processing's workstation unless IsCutDoneBefore
                                              // finds a cut already done for this way and level;
                                              // the check runs before the tool is appended, so it
                                              // sees the list without it.
                                              if (ObjectExtensions.ToInt32(dr["TOL_TRIM"], 0) == 1)
                                              {
                                                  if (!IsCutDoneBefore(way, level, bradavanToolingAlreadyDo))
                                                  {
                                                      WsIdCut = ObjectExtensions.ToInt32(processingRow.WS_ID, 0);
                                                  }
                                            }
                                           
                                            // Appending here means later rows and later calls
                                            // treat this tool as already added to the routing.
                                            bradavanToolingAlreadyDo.Add(ObjectExtensions.ToInt32(procTool.TOL_ID, 0));
                                            if (subContracting)
                                            {
                                                this.AddToolingSubContract(ObjectExtensions.ToInt32(procTool.TOL_ID, 0));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same trimming check as above, for a tool that has no
                                        // tooling row on this processing yet.
                                        if (ObjectExtensions.ToInt32(dr["TOL_TRIM"], 0) == 1)
                                        {
                                            if (!IsCutDoneBefore(way, level, bradavanToolingAlreadyDo))
                                            {
                                                WsIdCut = ObjectExtensions.ToInt32(processingRow.WS_ID, 0);
                                            }
                                        }

                                        //sinon on le cree et on le met active
                                        Processing_Tooling_Row processTool = new Processing_Tooling_Row((DataTable)this.processProductionData.ProcessingToolingTable.GetTable());
                                        // This tooling row leaves PCT_ACT unset, unlike the rows
                                        // created for a new processing further down, which start
                                        // at 1.
                                        processTool.PCS_ID = processingRow.PCS_ID;
                                        processTool.TOL_ID = dr["TOL_ID"];
                                        processTool.PCT_QTY = ObjectExtensions.ToInt32(dr["TOL_QTY"], 0);
                                        if (bradavanToolingAlreadyDo.IndexOf(ObjectExtensions.ToInt32(processTool.TOL_ID, 0)) < 0)
                                        {
                                            bradavanToolingAlreadyDo.Add(ObjectExtensions.ToInt32(processTool.TOL_ID, 0));
                                            if (subContracting)
                                            {
                                                this.AddToolingSubContract(ObjectExtensions.ToInt32(processTool.TOL_ID, 0));
                                            }
                                        }

                                        // The tooling row is added whether or not the tool was
                                        // already in the caller's list.
                                        this.processProductionData.ProcessingToolingTable.NewRow(processTool);
                                    }
                                }

                                // transform takes the result for this reused processing; after the
                                // loop it is overwritten only when a new processing was created,
                                // and it feeds the final bundle check.
                                transform = this.CreateProcessingProdEntityForProcess(processingRow, true,way,bradavanToolingAlreadyDo);
                            }
                               
                            // The part count for PCS_WS_TYP 0 uses the possibly accumulated
                            // PCS_QTY: entity type 4 takes PDE_NB_PART_UNI as is, and any other
                            // type multiplies, e.g. PCS_QTY 10 with 2.5 parts per unit gives 25.
                            if (ObjectExtensions.ToInt32(processingRow.PCS_WS_TYP, 0) == 0)
                            {
                                if (ObjectExtensions.ToInt32(PDE_TYP, 0) == 4)
                                {
                                    processingRow.NB_PART = ObjectExtensions.ToDouble(this.PDE_NB_PART_UNI, 0d);
                                }
                                else
                                {
                                    processingRow.NB_PART = ObjectExtensions.ToInt32(processingRow.PCS_QTY, 0) *
                                                             ObjectExtensions.ToDouble(this.PDE_NB_PART_UNI, 0d);
                                }
                            }

                            if (processingSrc != null)
                            {
                                // The link to the source is keyed by both PCS_IDs; an existing
                                // link adds qty to PSS_QTY, e.g. 3 plus 2 gives 5, and a missing
                                // link is created with PSS_QTY equal to qty.
                                DataRow drProcessingSrc =
                                    ((DataTable) this.processProductionData.ProcessingSrcTable.GetTable()).Rows.Find(new object[]
                                    {
                                        ObjectExtensions.ToInt32(processingRow.PCS_ID,0),processingSrc.PCS_ID
                                    });
                                if (drProcessingSrc != null)
                                {
                                    Processing_Src_Row processSrcROw = drProcessingSrc.ToSpRow<Processing_Src_Row>();
                                    if (processSrcROw != null)
                                    {
                                        processSrcROw.PSS_QTY = processSrcROw.PSS_QTY.ToInt32(0) + qty;
                                    }
                                }
                               else
                                {
                                    if (processingSrc != null)
                                    {
                                        Processing_Src_Row processingSrcRow = new Processing_Src_Row((DataTable) this.processProductionData.ProcessingSrcTable.GetTable());
                                        processingSrcRow.PCS_ID = ObjectExtensions.ToInt32(processingRow.PCS_ID, 0);
                                        processingSrcRow.PCS_ID_SRC = processingSrc.PCS_ID;
                                        processingSrcRow.PSS_QTY = qty;
                                        this.processProductionData.ProcessingSrcTable.NewRow(processingSrcRow);
                                        if (processingSrc != null)
                                        {
                                            // When the source is not mandatory and has no tooling
                                            // rows, its part count drops to 0 once it feeds this
                                            // processing.
                                            if (processingSrc.PCS_OBL.ToInt32(0) == 0)
                                            {
                                                if (this.processProductionData.ProcessingToolingTable.SelectDataRows(
                                                        $"PCS_ID = {processingSrc.PCS_ID}").Length == 0)
                                                {
                                                    processingSrc.NB_PART = 0;
                                                }
                                            }
                                        }
                                    }
                                  
                                }
                               
                            }

                            //Si trim laser est dans le processing le nest doit etre coupe au laser
                            //Ca se fait au debut de l'extraction dans processProduction
                            //Si le child n'a pas ete obligatoire a produire il ne doit plus etre obliger (on peut fabriquer le parent directement)
                            if (ObjectExtensions.ToInt32(processingRow.PCS_KO, 0) == 4)
                            {
                                // A reused processing keeps PCS_KO 4 only when its source also has
                                // PCS_KO 4; with no source, the value is left unchanged.
                                if (processingSrc != null)
                                {
                                    if (ObjectExtensions.ToInt32(processingSrc.PCS_KO, 0) != 4)
                                    {
                                        processingRow.PCS_KO = 0;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Nothing could be reused, so a new processing is created;
                            // transferProcessProd makes the tooling step create fresh tooling rows
                            // and triggers CreateProcessingProdEntityForProcess after the loop.
                            transferProcessProd = true;
                            processingRow = new Processing_Row((DataTable)this.processProductionData.ProcessingTable.GetTable());
                            processingRow.PDE_ID = this.PDE_ID;
                            processingRow.WS_ID = wsId;
                            processingRow.PCS_WS_TYP = (int)this.GetProcessingType(wsId);

                            processingRow.MEF_ID = mefId;
                            // A new processing is mandatory exactly when the row that created it
                            // had OBL_PREVIOUS 1.
                            processingRow.PCS_OBL = ObjectExtensions.ToInt32(dr["OBL_PREVIOUS"],0);
                            processingRow.PCS_QTY = qty;
                            if (ObjectExtensions.ToInt32(processingRow.PCS_WS_TYP, 0) == 0)
                            {
                                if (ObjectExtensions.ToInt32(this.PDE_TYP, 0) == 4)
                                {
                                    processingRow.NB_PART = ObjectExtensions.ToDouble(this.PDE_NB_PART_UNI, 0d);
                                }
                                else
                                {
                                    // Same part-count rule as for a reused processing, but on qty
                                    // alone, e.g. qty 4 times 1.5 gives 6; PCS_EXP is copied only
                                    // for PCS_WS_TYP 0.
                                    processingRow.NB_PART = qty * ObjectExtensions.ToDouble(this.PDE_NB_PART_UNI, 0d);
                                }
                                processingRow.PCS_EXP = this.PDE_EXP;
                            }
                            if (subContracting)
                            {
                                processingRow.WS_CON = 1;
                            }

                            // The row is added to ProcessingTable before its PCS_ID is copied into
                            // the source link and tooling rows below.
                            this.processProductionData.ProcessingTable.NewRow(processingRow);
                            if (processingSrc != null)
                            {
                                // A subcontracted processing gets no source link, no change to the
                                // source's part count and no KO propagation.
                                if (subContracting == false)
                                {
                                    //Ajout processSrc
                                    Processing_Src_Row processingSrcRow = new Processing_Src_Row((DataTable)this.processProductionData.ProcessingSrcTable.GetTable());
                                    processingSrcRow.PCS_ID = processingRow.PCS_ID;
                                    processingSrcRow.PCS_ID_SRC = processingSrc.PCS_ID;
                                    processingSrcRow.PSS_QTY = qty;
                                    this.processProductionData.ProcessingSrcTable.NewRow(processingSrcRow);

                                    if (processingSrc != null)
                                    {
                                        if (processingSrc.PCS_OBL.ToInt32(0) == 0)
                                        {
                                            if (this.processProductionData.ProcessingToolingTable.SelectDataRows(
                                                    $"PCS_ID = {processingSrc.PCS_ID}").Length == 0)
                                            {
                                                processingSrc.NB_PART = 0;
                                            }
                                        }
                                    }
                                    //Si trim laser est dans le processing le nest doit etre coupe au laser
                                    //Ca se fait au debut de l'extraction dans processProduction
                                    //Si le child n'a pas ete obligatoire a produire il ne doit plus etre obliger (on peut fabriquer le parent directement)
                                    if (ObjectExtensions.ToInt32(processingSrc.PCS_KO, 0) == 4)
                                    {
                                        // PCS_KO 4 flows from the source to the new processing
                                        // only when the new one has PCS_KO 0; this is the reverse
                                        // of the reset applied to a reused processing.
                                        if (ObjectExtensions.ToInt32(processingRow.PCS_KO, 0) == 0)
                                        {
                                            processingRow.PCS_KO = 4;
                                        }
                                    }
                                }
                            }
                            // For a subcontracted part with a positive SubContractor, SUP_ID is
                            // set only when that supplier carries the row's tool in
                            // SupplierToolTable; otherwise the processing stays without a
                            // supplier.
                            if (subContracting)
                            {
                                ProductionEntity_Part productionEntityPart = this as ProductionEntity_Part;
                                if (productionEntityPart != null && productionEntityPart.SubContractor > 0)
                                {
                                    //Si le sous-traitant a pris cette outillage on set le supplierId du processing
                                    if (((NormeLin.Base.Supplier_Tool.Supplier_Tool_Table) this.processProductionData.SupplierToolTable)
                                        .FindPrimaryKey(productionEntityPart.SubContractor, dr["TOL_ID"]) != null)
                                    {
                                        processingRow.SUP_ID = productionEntityPart.SubContractor;
                                    }
                                }
                            }
                       }
                    }

                    //Add tooling
                    if (dr["TOL_ID"] != DBNull.Value)//ON TIENT PAS COMPTE DU WS
                    {
                        // Tooling is attached only for rows with a tool, SELF equal to 0 and a
                        // processing whose PCS_WS_TYP is 0.
                        if (ObjectExtensions.ToInt32(dr["SELF"], 0) == 0)
                        {
                            if (ObjectExtensions.ToInt32(processingRow.PCS_WS_TYP, 0) == 0)
                            {
                                // A tool listed in skipTooling passes without the
                                // CanAddToolingForProductionEntityOnWs check; a tool already in
                                // the caller's list is still handled when its ACT_OLD is 3.
                                if (skipContinue ||
                                     this.CanAddToolingForProductionEntityOnWs(ObjectExtensions.ToInt32(dr["TOL_ID"], 0),
                                         wsId,
                                         bradavanToolingAlreadyDoForThisProcess, bradavanToolingAlreadyDo, false, way))
                                {
                                    if (bradavanToolingAlreadyDo.IndexOf(ObjectExtensions.ToInt32(dr["TOL_ID"], 0)) < 0 ||
                                        ObjectExtensions.ToInt32(dr["ACT_OLD"],0) == 3)
                                    {
                                        // A processing created in this call gets new tooling rows,
                                        // each starting active with PCT_ACT 1.
                                        if (transferProcessProd)
                                        {
                                            int idTol = ObjectExtensions.ToInt32(dr["TOL_ID"], 0);

                                            Processing_Tooling_Row processTool =
                                                new Processing_Tooling_Row(
                                                    (DataTable) this.processProductionData.ProcessingToolingTable.GetTable());
                                            processTool.PCS_ID = processingRow.PCS_ID;
                                            processTool.TOL_ID = dr["TOL_ID"];
                                            processTool.PCT_ACT = 1;
                                            processTool.PCT_QTY = ObjectExtensions.ToInt32(dr["TOL_QTY"], 0);
                                            //Il se peut qu il soit désactivé
                                            if (!skipContinue &&
                                                !this.DisableTooling(ObjectExtensions.ToInt32(dr["TOL_ID"], 0), wsId))
                                            {
                                                // When the tool is neither skipped nor disabled by
                                                // DisableTooling, a positive result from
                                                // ToolingNotNecessary replaces the activation; a
                                                // result of 0 or less keeps it at 1.
                                                int forceDr = this.ToolingNotNecessary(wsId, idTol);
                                                if (forceDr > 0)
                                                {
                                                    processTool.PCT_ACT = forceDr;
                                                }
                                            }
                                            else if (skipContinue)
                                            {
                                                // A skipped tool takes the activation stored in its
                                                // skipTooling entry, or 0 when no entry matches.
                                                SkipTooling skp = new SkipTooling(
                                                    ObjectExtensions.ToInt32(dr["TOL_ID"], 0), -1);
                                                int idx = skipTooling.IndexOf(skp);
                                                if (idx > -1)
                                                {
                                                    processTool.PCT_ACT = skipTooling[idx].PctAct;
                                                }
                                                else
                                                {
                                                    processTool.PCT_ACT = 0;
                                                }
                                            }
                                            else
                                            {
                                                // A disabled tool that is not skipped is stored
                                                // inactive with PCT_ACT 0.
                                                processTool.PCT_ACT = 0;
                                            }

                                            // Only rows with a positive activation are recorded in
                                            // the caller's list and reported for subcontracting;
                                            // inactive rows are still added to the table.
                                            if (ObjectExtensions.ToInt32(processTool.PCT_ACT, 0) > 0)
                                            {
                                                bradavanToolingAlreadyDo.Add(idTol);
                                                if (subContracting)
                                                {
                                                    this.AddToolingSubContract(idTol);
                                                }
                                            }

                                            this.processProductionData.ProcessingToolingTable.NewRow(processTool);
                                        }
                                        else
                                        {

                                            // on ne fait que modifier la quantité du processing_tolling
                                            Processing_Tooling_Row pt = this.processProductionData.ProcessingToolingTable
                                                .FindById(ObjectExtensions.ToInt32(processingRow.PCS_ID, 0),
                                                    ObjectExtensions.ToInt32(dr["TOL_ID"], 0));
                                            // On a reused processing, the existing tooling row's
                                            // quantity is always refreshed from TOL_QTY, and its
                                            // activation changes only through the adjustments
                                            // below.
                                            if (pt != null)
                                            {
                                                pt.PCT_QTY = ObjectExtensions.ToInt32(dr["TOL_QTY"], 0);
                                                // The trim-cut tool is forced to activation 1 when
                                                // this entity is a bar whose row in the
                                                // optimize-cutting view is in the LaserCutManual
                                                // state.
                                                if (ObjectExtensions.ToInt32(dr["TOL_ID"], 0) ==
                                                    this.processProductionData.TrimCutTooling)
                                                {
                                                    var ent = this as ProductionEntity_Bar;
                                                    if (ent != null)
                                                    {
                                                        var bar =
                                                            this.processProductionData.OptimizeCuttingViewTable.FindByNestBarRow(ent
                                                                .RowAttached as NestBar.NestBar_Row);
                                                        if (bar != null)
                                                        {
                                                            if (bar.BAR_STATE == BarState.LaserCutManual)
                                                            {
                                                                //On ne force l'activation qu'a 1 (jamais a 3)
                                                                pt.PCT_ACT = 1;
                                                            }
                                                        }
                                                    }
                                                }

                                                // An activation of 3 is lowered to 1 unless the tool
                                                // is skipped or ToolingNotNecessary also returns 3
                                                // for it.
                                                if (ObjectExtensions.ToInt32(pt.PCT_ACT, 0) == 3)
                                                {
                                                    //on force pas le texture
                                                    if (!skipContinue &&
                                                        this.ToolingNotNecessary(wsId,
                                                            ObjectExtensions.ToInt32(dr["TOL_ID"], 0)) != 3)
                                                    {
                                                        pt.PCT_ACT = 1;
                                                    }
                                                }

                                                // Active rows with 1 or 3 that are not skipped are
                                                // added to the caller's list if absent, and the
                                                // subcontract report is made even when the tool was
                                                // already listed.
                                                if (!skipContinue && (ObjectExtensions.ToInt32(pt.PCT_ACT, 0) == 1 ||
                                                                      ObjectExtensions.ToInt32(pt.PCT_ACT, 0) == 3))
                                                {
                                                    if (bradavanToolingAlreadyDo.IndexOf(ObjectExtensions.ToInt32(pt.TOL_ID, 0)) <
                                                        0)
                                                    {
                                                        bradavanToolingAlreadyDo.Add(ObjectExtensions.ToInt32(pt.TOL_ID, 0));
                                                    }

                                                    if (subContracting)
                                                    {
                                                        this.AddToolingSubContract(ObjectExtensions.ToInt32(pt.TOL_ID,
                                                            0));
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A missing tooling row on a reused processing is
                                                // created without PCT_ACT, and its tool is recorded
                                                // as done if not yet listed.
                                                pt = new Processing_Tooling_Row(
                                                    (DataTable) this.processProductionData.ProcessingToolingTable
                                                    .GetTable());
                                                pt.PCS_ID = processingRow.PCS_ID;
                                                pt.TOL_ID = dr["TOL_ID"];
                                                pt.PCT_QTY = ObjectExtensions.ToInt32(dr["TOL_QTY"], 0);
                                                if (bradavanToolingAlreadyDo.IndexOf(ObjectExtensions.ToInt32(pt.TOL_ID, 0)) <
                                                    0)
                                                {
                                                    bradavanToolingAlreadyDo.Add(ObjectExtensions.ToInt32(pt.TOL_ID, 0));
                                                    if (subContracting)
                                                    {
                                                        this.AddToolingSubContract(ObjectExtensions.ToInt32(pt.TOL_ID,
                                                            0));
                                                    }
                                                }

                                                // Like the row created above, it is added whether or
                                                // not the tool was already listed.
                                                this.processProductionData.ProcessingToolingTable.NewRow(pt);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                
            }
            
            // A newly created processing is passed to CreateProcessingProdEntityForProcess once,
            // after every row has added its tooling, with the subcontracting flag as second
            // argument; a reused one was passed inside the loop with true.
            if (transferProcessProd)
            {
                transform = this.CreateProcessingProdEntityForProcess(processingRow, subContracting,way, bradavanToolingAlreadyDo);
            }

            if (processingRow != null)
            {
                // A non-mandatory processing that ended with no tooling rows produces no parts,
                // except a bar bundle that was transformed and whose AllCutLength holds, which
                // becomes mandatory instead.
                if (ObjectExtensions.ToInt32(processingRow.PCS_OBL, 0) == 0)
                {
                    if (this.processProductionData.ProcessingToolingTable.SelectDataRows(
                            $"PCS_ID = {processingRow.PCS_ID}").Length == 0)
                    {
                        var bundle = this as ProductionEntityBarBundle;
                        if (bundle != null)
                        {
                            if (transform)
                            {
                                // Both conditions are needed for the bundle: without transform, or
                                // with AllCutLength false, its part count is zeroed like any other
                                // entity.
                                if (bundle.AllCutLength())
                                {
                                    processingRow.PCS_OBL = 1;
                                }
                                else
                                {
                                    processingRow.NB_PART = 0;
                                }
                            }
                            else
                            {
                                processingRow.NB_PART = 0;
                            }
                        }
                        else
                        {
                            processingRow.NB_PART = 0;
                        }
                    }
                }
            }

            // CompleteProcessing runs even when processingRow is null, with qty already scaled by
            // the source quantity.
            this.CompleteProcessing(processingRow,qty);
            if (processingRow != null)
            {
                return processingRow;
            }
            // processingRow is null only when there were no matching rows or every row was
            // filtered out, and then the source row is returned.
            return processingSrc;
        }

    }
}
