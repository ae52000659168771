/*
 * Builds processing rows for one production entity and links them to source processings and
 * toolings in the processProductionData tables. CreateProcessFromSim creates a processing for a
 * workstation from a simulation's tooling choices, registers it so it gets a PCS_ID, then adds a
 * source link and tooling rows before calling CreateProcessingProdEntityForProcess and
 * DisableOblig. GetWsToProductionEntityOnWay walks the WayValidTable rows of one way in WAL_ORD
 * order to collect one workstation per order level and to choose a cut workstation.
 * DisableAndCreateProcess and CreateProcessToolingRemoved move a tooling to another workstation,
 * either merging into the entity's existing processing there or handing off to
 * CreateProcessToolingRemovedCore.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Production
{
    // Enums here are ValvoNia.Base's (NormeLin.Plm.Enums, nearer, holds none of these).
    using Enums = ValvoNia.Base.Enums;
    public abstract partial class ProductionEntity
    {

        /// <summary>
        /// Crée une nouvelle ligne de processing. Le processingProdEntity est créer par le traitement du puti
        /// </summary>
        /// <param name="processingSrc">Processing de référence pour récupérer quantité etc...</param>
        /// <param name="wsId">ws pour la prochaine étape</param>
        /// <param name="qty">quantité pour le processing</param>
        /// <param name="mefId">mef du ws produit</param>
        /// <param name="toolingsChosenBySim">Outils</param>
        /// <param name="passthrue">Si le ws est un passhtrue</param>
        public Processing_Row CreateProcessFromSim(Processing_Row processingSrc, int wsId, int qty, int mefId, List<(int tolId, int tolCorrespondance, int tplQty, int chgTol, bool validationTool, bool interDependenceTol)> toolingsChosenBySim, bool passthrue, out bool transform)
        {
            // The out parameter is assigned up front as the language requires; its real value
            // comes from CreateProcessingProdEntityForProcess near the end.
            transform = false;

            // The type returned by GetProcessingType decides the rest of the method: only type 0
            // gets part counts, PCS_EXP and tooling rows below.
            Enums.ProcessingWsTyp processingWsTyp = GetProcessingType(wsId);
            Processing_Row processing = null;

            // Subcontracting applies only when Param.SubContracting is false, SupplierTable holds
            // at least one supplier, and the workstation's WS_CON is 1; all three must hold.
            bool subContract = !Param.SubContracting && ((System.Collections.ObjectModel.Collection<NormeLin.Base.Supplier.Supplier_Row>)processProductionData.SupplierTable).Count > 0 && processProductionData.WsTable.FindPrimaryKey(wsId).WS_CON.ToInt32(0) == 1;



            processing = new Processing_Row(processProductionData.ProcessingTable.GetTable());
            processing.PDE_ID = this.PDE_ID;
            processing.WS_ID = wsId;
            processing.PCS_WS_TYP = processingWsTyp;
            processing.MEF_ID = mefId;
            processing.PCS_QTY = qty;

            if (processing.PCS_WS_TYP.ToInt32(0) == 0)
            {
                // For PDE_TYP 4 the per-unit part count is used as is; otherwise it is scaled by
                // qty, e.g. qty 5 and PDE_NB_PART_UNI 2 give NB_PART 10, but 2 for type 4.
                if (PDE_TYP.ToInt32(0) == 4)
                    processing.NB_PART = PDE_NB_PART_UNI.ToDouble(0);
                else
                    processing.NB_PART = qty * PDE_NB_PART_UNI.ToDouble(0);


                processing.PCS_EXP = PDE_EXP;
            }


            if (subContract)
            {
                processing.WS_CON = 1;//special pour passage par tous les postes et la cassation des dépendances.
            }
            processProductionData.ProcessingTable.NewRow(processing);//on le met ici pour avoir le pcsId car il faut l'utiliser si j'ai des processingLocal.

            // A source link is made only when a source processing is given and the workstation is
            // not subcontracted; its PSS_QTY is the full qty of the new processing.
            if (processingSrc != null)
            {
                if (!subContract)
                {
                    var processingSrcRow = new Processing_Src_Row(processProductionData.ProcessingSrcTable.GetTable());
                    processingSrcRow.PCS_ID_SRC = processingSrc.PCS_ID;
                    processingSrcRow.PSS_QTY = qty;
                    processingSrcRow.PCS_ID = processing.PCS_ID;
                    processProductionData.ProcessingSrcTable.NewRow(processingSrcRow);

                    // When the source has PCS_OBL 0 and no tooling row points at it, the source's
                    // NB_PART is reset to 0.
                    if (processingSrc.PCS_OBL.ToInt32(0) == 0)
                    {
                        if (!processProductionData.ProcessingToolingTable.Any(f => f.PCS_ID.ToInt32(0) == processingSrc.PCS_ID.ToInt32(0)))
                        {
                            processingSrc.NB_PART = 0;
                        }
                    }
                    // ForceTimeChrono is copied from the source only while the new processing's
                    // PCS_KO is still 0, so a non-zero value is never overwritten.
                    if (processingSrc.PCS_KO.ToInt32(0) == (int)Enums.GetPLMManualTimeProject.ForceTimeChrono)
                    {
                        if (processing.PCS_KO.ToInt32(0) == 0)
                            processing.PCS_KO = (int)Enums.GetPLMManualTimeProject.ForceTimeChrono;
                    }
                }
            }


            foreach (var tol in toolingsChosenBySim)
            {
                // Any tooling flagged interDependenceTol sets PCS_OBL to 1, even when no tooling
                // row is made for it below.
                if (tol.interDependenceTol)
                    processing.PCS_OBL = 1;

                // Only choices with a positive tolId and tolCorrespondance 0 become tooling rows,
                // and only for type 0 processings.
                if (tol.tolId > 0 && tol.tolCorrespondance == 0)
                {
                    if (processing.PCS_WS_TYP.ToInt32(0) == 0)
                    {
                        var processingTooling = new Processing_Tooling_Row(processProductionData.ProcessingToolingTable.GetTable());

                        processingTooling.PCS_ID = processing.PCS_ID;

                        processingTooling.TOL_ID = tol.tolId;
                        processingTooling.PCT_QTY = tol.tplQty;
                        // A passthrue workstation gets its tooling rows inactive (PCT_ACT 0);
                        // otherwise they are active.
                        processingTooling.PCT_ACT = passthrue ? 0 : 1;
                        processProductionData.ProcessingToolingTable.NewRow(processingTooling);


                        if (subContract)
                        {
                            var pePart = this as ProductionEntity_Part;

                            // Under subcontracting, the part's SubContractor becomes the
                            // processing's supplier only if SupplierToolTable pairs that supplier
                            // with this tooling; later matching toolings set the same value again.
                            if (processProductionData.SupplierToolTable.Any(s => s.SUP_ID.ToInt32(0) == pePart.SubContractor.ToInt32(0) && s.TOL_ID.ToInt32(0) == tol.tolId))
                            {
                                processing.SUP_ID = pePart.SubContractor;
                            }
                        }

                    }
                }
            }

            var bradavanWsDest = new List<int>();

            // Runs after the processing and its toolings exist, so
            // CreateProcessingProdEntityForProcess sees them; DisableOblig then gets the original
            // qty.
            transform = CreateProcessingProdEntityForProcess(processing, subContract, 1, bradavanWsDest);
            DisableOblig(processing, qty);

            return processing;
        }


        /// <summary>
        /// Convenience overload that drops the chosen cut workstation.
        /// </summary>
        public List<int> GetWsToProductionEntityOnWay(int way, bool reinit)//200506 pour gérer les attributes
        {
            int wsIdCut = -1;

            return GetWsToProductionEntityOnWay(way, reinit, out wsIdCut);
        }
        public List<int> GetWsToProductionEntityOnWay(int way, bool reinit, out int wsIdCut)//200506 pour gérer les attributes
        {
            // -1 means no cut workstation; it stays -1 when no row qualifies.
            wsIdCut = -1;

            List<int> bradavanWsIdCut = new List<int>();
            List<int> bradavanProductionEntity = new List<int>();

            var cutPos = -1;

            // Rows come sorted by WAL_ORD, which both the cut choice and the per-level collection
            // below rely on.
            var rows = WayValidTable.SelectDataRows($"WAY={way}", "WAL_ORD");
            if (rows != null)
            {


                foreach (var row in rows)
                {

                    //investigate the first want
                    // ignore the attributes if there is no tools in the selected process
                    if (wsIdCut == -1 && row["WAL_INV"].ToInt32(0) == 1)
                    {
                        // Rows whose TOL_COR IgnoreCutting accepts are skipped. With reinit, the
                        // first remaining row's WS_ID becomes wsIdCut, and the wsIdCut == -1 test
                        // then stops any later row from replacing it.
                        if (!IgnoreCutting(row["TOL_COR"].ToInt32(0)))
                        {
                            if (reinit)
                                wsIdCut = row["WS_ID"].ToInt32(0);
                            else
                            {
                                // Without reinit wsIdCut stays -1 inside the loop, so every
                                // candidate is checked: its WS_ID is kept when the entity has no
                                // processing on it or that processing lacks a tooling with the
                                // row's TOL_COR.
                                var pr = processProductionData.ProcessingTable.SelectFirst($"PDE_ID={this.PDE_ID} AND WS_ID={row["WS_ID"]}");
                                if (pr != null)
                                {
                                    var tolst = processProductionData.ProcessingToolingTable.Select($"PCS_ID={pr.PCS_ID} AND TOL_COR={row["TOL_COR"].ToInt32(0)}");
                                    if (tolst == null || tolst.Length == 0)
                                        bradavanWsIdCut.Add(row["WS_ID"].ToInt32(0));
                                }
                                else
                                {
                                    bradavanWsIdCut.Add(row["WS_ID"].ToInt32(0));
                                }
                            }
                        }
                    }



                    // A workstation is collected only when WAL_ORD changes, so only the first row
                    // of each order level counts; e.g. orders 1,1,2 on workstations 10,11,12 give
                    // [10,12].
                    if (row["WAL_ORD"].ToInt32(0) != cutPos)
                    {
                        cutPos = row["WAL_ORD"].ToInt32(0);

                        bradavanProductionEntity.Add(row["WS_ID"].ToInt32(0));
                    }
                }
            }
            // Without reinit the current WsIdCut is kept if it is still a candidate; otherwise the
            // first candidate is taken, or -1 is returned when there is none.
            if (!reinit)
            {
                if(bradavanWsIdCut.IndexOf(this.WsIdCut)<0)
                {
                    if (bradavanWsIdCut.Count>0)
                        wsIdCut = bradavanWsIdCut[0];
                }
                else
                    wsIdCut = this.WsIdCut;
            }

            return bradavanProductionEntity;
        }


        /// <summary>
        /// Does nothing here; virtual so a derived entity can act on the destination workstations
        /// of a way.
        /// </summary>
        public virtual void CheckWsIdSec(List<int> bradavanWsDest, int way)
        {

        }




        protected bool WsHaveTooling(int wsId, params Enums.Usinage[] toolings)
        {

            // A null array throws, while an empty array simply yields false.
            if (toolings == null)
                throw new ArgumentNullException("toolings");

            var hash = new HashSet<Enums.Usinage>(toolings);


            var wsTools = this.processProductionData.WstoolTable.Select($"WS_ID={wsId}");


            // On regarde si le ws sélectionné peut faire l'opération de tolling
            for (int i = 0; wsTools != null && i < wsTools.Length; i++)
            {
                var wsTool = wsTools[i];


                // Each tool of the workstation is looked up in ToolingTable and its TOL_COR,
                // defaulting to -1, is read as a Usinage; the first match returns true.
                var tolRow = ((Table<NormeLin.Base.Tooling.Tooling_Row>)processProductionData.ToolingTable).FindPrimaryKey(wsTool.TOL_ID);

                if (!hash.Contains((Enums.Usinage)tolRow.TOL_COR.ToInt32(-1)))
                    continue;
                else
                    return true;
            }

            // Reached when the workstation has no tools or none of their kinds was asked for.
            return false;
        }


        public void DisableAndCreateProcess(WayQuantity wayQuantity, int wsIdDisable, int newWsId, int tolId, int level, int usiQty, int mefId, Processing_Row selectedProcessingRow)//200319 modifié pour les substitue pour retrouver les qty
        {
            //disable process tooling for last ws
            DisableProcessingTooling(wsIdDisable, tolId);
            // The tooling on the old workstation is always disabled, but a new processing is
            // created only when GetSubstitute returns no entries; a null source is passed, so
            // CreateProcessToolingRemoved looks for one itself.
            if (GetSubstitute().Count == 0)
            {
                var bradavanNewProcess = new List<int>();
                //create a process for new ws
                CreateProcessToolingRemoved(newWsId, tolId, wayQuantity, usiQty, level, mefId, null, bradavanNewProcess, selectedProcessingRow);

            }

        }


        public void CreateProcessToolingRemoved(int newWsId, int tolId, WayQuantity wayQuantity, int usiQty, int level, int mefId, Processing_Row processingRowSrc, List<int> bradavanNewProcess, Processing_Row selectedProcessingRow, bool addQuantity = true)//200318 AJOUT DES SUBSTITUTIONS
        {

            // Stays false unless the supplier branch below runs.
            bool subContract = false;
            Processing_Row newProcessingRow = null;
            if (!Param.SubContracting && ((System.Collections.ObjectModel.Collection<NormeLin.Base.Supplier.Supplier_Row>)processProductionData.SupplierTable).Count > 0)
            {
                subContract = processProductionData.WsTable.FindPrimaryKey(newWsId).WS_CON.ToInt32(0) == 1;

                var rs = processProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {this.PDE_ID} AND WS_ID={newWsId}");
                // Among the entity's processings on the new workstation, one whose supplier offers
                // this tooling wins and ends the search; one with no supplier is taken but may be
                // replaced by a later row; one whose supplier lacks the tooling is skipped.
                for (var i = 0; i < rs.Length; i++)
                {
                    var r = rs[i];
                    if (r["SUP_ID"] != DBNull.Value)
                    {
                        if (((Table<NormeLin.Base.Supplier_Tool.Supplier_Tool_Row>)processProductionData.SupplierToolTable).FindPrimaryKey(r["SUP_ID"], tolId) != null)
                        {
                            newProcessingRow = r.ToSpRow() as Processing_Row;
                            break;
                        }
                    }
                    else
                    {
                        newProcessingRow = r.ToSpRow() as Processing_Row;
                    }
                }
            }
            else
            {
                // Without suppliers, the first processing of the entity on the workstation is
                // reused.
                newProcessingRow = processProductionData.ProcessingTable.SelectFirst($"PDE_ID = {this.PDE_ID} AND WS_ID={newWsId}");
            }


            if (newProcessingRow != null)
            {
                //si l'on ajoute, on augmente la quantité
                if (addQuantity)
                {
                    // With a source, quantity grows by the way quantity times the source quantity,
                    // e.g. 4 + 2 × 3 = 10; NB_PART is recomputed from PCS_QTY in either case.
                    if (processingRowSrc != null)
                        newProcessingRow.PCS_QTY = newProcessingRow.PCS_QTY.ToInt32(0) + wayQuantity.Quantity * processingRowSrc.PCS_QTY.ToInt32(0);

                    newProcessingRow.NB_PART = this.PDE_NB_PART_UNI.ToDouble(0) * newProcessingRow.PCS_QTY.ToInt32(0);
                }

                //dans le cas du non sous traitance, on relit le qty
                if (!subContract)
                {
                    // With no source, earlier levels are searched, starting at level - 1; e.g.
                    // level 2 checks WAL_ORD 1, then 0, then -1, stopping at the first level whose
                    // first workstation holds a processing of productionEntityRow.PDE_ID.
                    if (processingRowSrc == null)
                    {
                        int rLevel = level;
                        while (rLevel >= 0)
                        {
                            rLevel--;

                            var wayDispatch = WayValidTable.SelectDataRows($"WAY={wayQuantity.Way} AND WAL_ORD={rLevel}");
                            if (wayDispatch != null)
                            {
                                if (wayDispatch.Length > 0)
                                {
                                    var processings = processProductionData.ProcessingTable.SelectDataRows($"PDE_ID={productionEntityRow.PDE_ID} AND WS_ID={wayDispatch[0]["WS_ID"].ToInt32(0)}");
                                    if (processings != null)
                                    {
                                        if (processings.Length > 0)
                                        {
                                            processingRowSrc = processProductionData.ProcessingTable.FindPrimaryKey(processings[0]["PCS_ID"].ToInt32(0));
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // processingRowSrc can still be null here when it came in as null and the
                    // backward walk over lower WAL_ORD levels found no processing of this entity;
                    // no source link is then made.
                    var processingSrcRow = processingRowSrc == null ? null : processProductionData.ProcessingSrcTable.SelectFirst($"PCS_ID_SRC={processingRowSrc.PCS_ID} AND PCS_ID={newProcessingRow.PCS_ID}");
                    //la source n'existe pas
                    if (processingRowSrc != null && processingSrcRow == null)
                    {
                        // The ProcessingProdEntity row for this source and entity supplies
                        // PPE_QTY, which scales the link quantity.
                        var processingProdEntity = processProductionData.ProcessingProdEntityTable.SelectFirst($"PCS_ID_SRC={processingRowSrc.PCS_ID} AND PDE_ID={PDE_ID}");

                        processingSrcRow = new Processing_Src_Row(processProductionData.ProcessingSrcTable.GetTable());
                        processingSrcRow.PCS_ID_SRC = processingRowSrc.PCS_ID;
                        processingSrcRow.PCS_ID = newProcessingRow.PCS_ID;
                        // E.g. source PCS_QTY 3 and PPE_QTY 2 give PSS_QTY 6, and the same 6 is
                        // added to the new processing's PCS_QTY just below.
                        processingSrcRow.PSS_QTY = processingRowSrc.PCS_QTY.ToInt32(0) * processingProdEntity.PPE_QTY.ToInt32(0);
                        processProductionData.ProcessingSrcTable.NewRow(processingSrcRow);

                        newProcessingRow.PCS_QTY = newProcessingRow.PCS_QTY.ToInt32(0) + processingProdEntity.PPE_QTY.ToInt32(0) * processingRowSrc.PCS_QTY.ToInt32(0);
                        newProcessingRow.NB_PART = this.PDE_NB_PART_UNI.ToDouble(0) * newProcessingRow.PCS_QTY.ToInt32(0);

                        if (processingRowSrc != null)
                        {
                            // Source rows carrying this source and the new processing as
                            // PCS_ID_TMP are walked backwards, since some are removed during the
                            // walk.
                            var row = processProductionData.ProcessingSrcTable.SelectDataRows($"PCS_ID_SRC={processingRowSrc.PCS_ID} AND PCS_ID_TMP={newProcessingRow.PCS_ID}");
                            for (var i = row.Length - 1; i >= 0; i--)
                            {
                                var row0 = row[i].ToSpRow<Processing_Src_Row>();
                                // Only rows whose processing belongs to this entity are touched:
                                // either repointed to take the new processing as their source, or
                                // merged into an existing link and removed.
                                if (processProductionData.ProcessingTable.FindPrimaryKey(row0.PCS_ID).PDE_ID.ToInt32(0) == PDE_ID.ToInt32(0))
                                {
                                    var processingSrcRow2 = processProductionData.ProcessingSrcTable.SelectFirst($"PCS_ID_SRC={newProcessingRow.PCS_ID} AND PCS_ID={row0.PCS_ID}");
                                    if (processingSrcRow2 == null)
                                    {
                                        //il n'est pas utiliser comme source alors on ajouter
                                        row0.PCS_ID_SRC = newProcessingRow.PCS_ID;
                                    }
                                    else
                                    {
                                        //il est utilisé comme source alors rassemble les 2 sources
                                        processingSrcRow2.PSS_QTY = processingSrcRow2.PSS_QTY.ToInt32(0) + row0.PSS_QTY.ToInt32(0);
                                        //le processingSrc devient inutile
                                        ((System.Collections.ObjectModel.Collection<Processing_Src_Row>)processProductionData.ProcessingSrcTable).Remove(row0);
                                    }
                                }
                            }
                        }
                    }
                }
                // A tooling row is looked up by processing and tooling id; a new one starts active
                // with usiQty, an existing one adds to it, e.g. 2 + 3 = 5.
                var processingTooling = this.processProductionData.ProcessingToolingTable.FindById(newProcessingRow.PCS_ID.ToInt32(0), tolId);
                //s'il n'existe pas je l'ajoute
                if (processingTooling == null)
                {
                    processingTooling = new Processing_Tooling_Row(this.processProductionData.ProcessingToolingTable.GetTable());

                    processingTooling.PCT_ACT = 1;
                    processingTooling.TOL_ID = tolId;
                    processingTooling.PCT_QTY = usiQty;
                    processingTooling.PCS_ID = newProcessingRow.PCS_ID;
                    this.processProductionData.ProcessingToolingTable.NewRow(processingTooling);
                }
                else
                {
                    processingTooling.PCT_QTY = processingTooling.PCT_QTY.ToInt32(0) + usiQty;
                }


                // Runs with the quantity as updated above.
                DisableOblig(newProcessingRow, newProcessingRow.PCS_QTY.ToInt32(0));

            }
            else
            {
                if (subContract)
                {
                    // The tooling is recorded at most once in bradavanSubContractTool.
                    if (bradavanSubContractTool.IndexOf(tolId) < 0)
                        bradavanSubContractTool.Add(tolId);
                }
                // Builds the processing from scratch; usiQty and selectedProcessingRow are not
                // passed on.
                CreateProcessToolingRemovedCore(newWsId, tolId, wayQuantity, level, mefId, processingRowSrc, bradavanNewProcess);
            }

            //réajuster la quantité du processus sélectionné
            if (selectedProcessingRow != null)
            {
                // Runs whether an existing processing was reused or a new one was built.
                DisableOblig(selectedProcessingRow, selectedProcessingRow.PCS_QTY.ToInt32(0));
            }
        }
    }
}
