/*
 * Synchronises stock after a nesting change and moves part quantities between grouping levels.
 * UpdateNestingStock is the entry point for stock: it may clear the not-totally-nested toggle for
 * the duration, then UpdateStockLevelPlmNesting hands the form's tables to an
 * UpdateStockPlmNesting worker. RepartirPieces collects eligible selected parts and passes them to
 * BtnRepartirClick. BtnRepartirClick pulls quantities from nestdet rows into rows at the chosen
 * level, searching the main table, then the provisional one, then rows of other nestings loaded by
 * FillnestDetTableOriginal. When rows change, the 3D manager is rebuilt and OnPartGroupingChanged
 * is raised.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.Nesting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Manager concernant une mise à plat
    /// </summary>
    /// <typeparam name="T">Type de la form de l'imbrication</typeparam>
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        #region Balise - Mise à jour des stocks de la mise à plat

        /// <summary>
        /// Mise à jour des stocks de la mise à plat
        /// </summary>
        /// <param name="deleteEmpty">bouton "Enlever les bouts"</param>
        private void UpdateNestingStock(bool deleteEmpty, byte[] trSaved = null)
        {
            // The toggle state is read first so it can be put back at the end; it is cleared only
            // when it is checked and deleteEmpty is set, and the same condition restores it.
            bool isCompNested = ((FormNesting)this.Form).btnNotTotallyNested.Checked;
            if (isCompNested && deleteEmpty)
                ((FormNesting)this.Form).btnNotTotallyNested.Checked = false;

            Log.WriteLog(LogEventType.INFO, "Début Synchronisation");

            if (nestdetTable.Count > 0)
            {
                // Stock is updated only when drawing-status handling is off or the nesting is not
                // finished; the worker is always given true for removing ends here, whatever
                // deleteEmpty was.
                if (Param.DrawingStatus == false || ((Nesting_Base_Row)nestingRow).NES_STA.ToInt32() != (int)DrawingStatus.Termine)
                    UpdateStockLevelPlmNesting(true, trSaved);
            }

            #region Sauvegarde fourreau
            // A finished nesting shows an information message, and only when drawing-status
            // handling is on; with it off, the stock update above has already run.
            if (((Nesting_Base_Row)nestingRow).NES_STA.ToInt32() == (int)DrawingStatus.Termine)
            {
                if (Param.DrawingStatus)
                    ElnoRa.MessageBox.Show(Traduction.TradWord("sauvegarde du fourreau intemporelle"), Traduction.TradWord("Information"), SP_Message_Image.Information);
            }
            #endregion

            if (isCompNested && deleteEmpty)
                ((FormNesting)this.Form).btnNotTotallyNested.Checked = true;
        }


        /// <summary>
        /// Mis à jour de la table des stocks et du retailler
        /// </summary>
        /// <param name="deleteEmpty">act le bouton enlever les bouts</param>
        private void UpdateStockLevelPlmNesting(bool deleteEmpty, byte[] trSaved = null)
        {
            // One worker is built per call from the form's tables; trSaved is forwarded to it
            // unchanged.
            UpdateStockPlmNesting upd = new UpdateStockPlmNesting(this.NestingContext, trSaved);

            upd.DeleteEmpty = deleteEmpty;
            // flag6 both tells the worker to delete the nesting and decides how
            // DeletedNestDorrevikInfos is built below.
            upd.DeleteNesting = this.flag6;
            if (flag6)
            {
                int i = 0;
                upd.OptimizeCuttingViewTable = optimizeCuttingViewTable;
                upd.OptimizeCuttingViewTable.OptimizeCuttingList.Clear();
                // When flag6 is set, the NestDorrevik rows are captured as (DWG_ID, WS_TYP, LNE_ID)
                // before the update. The array gets one slot per row, so i never exceeds its
                // length. Otherwise the stockTuples captured earlier is passed unchanged.
                this.stockTuples = new Tuple<int, StockType, int>[optimizeCuttingViewTable.NestDorrevikTable.Count];
                foreach (Neststk_Row row in this.optimizeCuttingViewTable.NestDorrevikTable)
                {

                    // DWG_ID falls back to 0 when empty, while LNE_ID and WS_TYP are converted
                    // without a default.
                    stockTuples[i] = new Tuple<int, StockType,int>(((Row)row)["DWG_ID"].ToInt32(0), ((Row)row)["WS_TYP"].ToEnumType<StockType>(), ((Row)row)["LNE_ID"].ToInt32());
                    i++;
                }
                upd.DeletedNestDorrevikInfos = stockTuples;
            }
            else
            {
                upd.OptimizeCuttingViewTable = optimizeCuttingViewTable;
                upd.DeletedNestDorrevikInfos = stockTuples;
            }
            DateTime provisionalDate = DateTime.Now;
            // The provisional date defaults to now and takes the job's production date only when
            // exactly one job row exists and its date is set; with zero or several rows,
            // UpdateBookingDate is not touched.
            if (fabjobTable != null && fabjobTable.Count == 1 && fabjobTable[0].MEF_DAT_PROD.IsNullOrDbNull() == false)
            {
                provisionalDate = fabjobTable[0].MEF_DAT_PROD.ToDateTime();
                // Booking dates are updated only when that job row is in Modified state; an Added
                // or Unchanged row sets the flag to false.
                upd.UpdateBookingDate = fabjobTable[0].State == System.Data.DataRowState.Modified;
            }

            upd.StockViewTable = stockViewTable;
            upd.ProvisionalDate = provisionalDate;
            upd.Completed += Upd_Completed;
            // optimizeCuttingManager is suspended only while Start runs. The handler detaches itself on completion,
            // so repeated syncs do not pile up handlers.
            optimizeCuttingManager.Suspend = true;
            upd.Start();
            optimizeCuttingManager.Suspend = false;
        }

        /// <summary>
        /// Runs when the worker finishes; it only unsubscribes, so nothing in e, result or error,
        /// is read here.
        /// </summary>
        private void Upd_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            var upd = sender as UpdateStockPlmNesting;
            if (upd != null)
                upd.Completed -= Upd_Completed;
        }
        #endregion
        #region Balise - Répartition de pièces sur les Tôles dans nestdet

        /// <summary>
        /// Builds a list of distinct part ids from the selected grid rows and redistributes them to
        /// level niveau; flag1 stays true for the whole run, and the table filter is saved, cleared
        /// around the work, then put back.
        /// </summary>
        private void RepartirPieces(bool bProvisoire, int niveau)
        {
            List<int> pces = new List<int>();
            flag1 = true;
            foreach (var selectRows in dgvPart.SelectedRow)
            {
                var nestdetRow = ((DataGridViewRow)selectRows).DataBoundItem as Nestdet_Row;

                // A part selected on several rows is handled once.
                if (pces.IndexOf(Convert.ToInt32(nestdetRow.PCE_ID)) >= 0)
                    continue;

                // Parts already at the requested level are skipped, as are rows whose
                // BOO_UPDATE_NIV is not 1.
                if (nestdetRow.NiveauRegroupementActuel(bProvisoire) == niveau)
                    continue;

                if (nestdetRow.BOO_UPDATE_NIV.ToInt32() != 1)
                    continue;

                // test de récupération de PCE_ID en compagnie de level
                if (nestdetTable.SelectDataRows($"PCE_ID = {nestdetRow.PCE_ID}").Length == 0)
                    pces.Add(Convert.ToInt32(nestdetRow.PCE_ID));

            }

            var sav = nestdetTable.Filter;
            nestdetTable.Filter = string.Empty;
            // UpdatePartMasterOrFinished runs even when no part was eligible.
            if (pces.Count > 0)
                BtnRepartirClick(pces, niveau, bProvisoire);
            UpdatePartMasterOrFinished();
            nestdetTable.Filter = sav;
            flag1 = false;
        }

        /// <summary>
        /// For each part id, moves the quantity of every fabdet row of that part into rows at level
        /// niveau, taken from existing nestdet rows grouped at the part's current level. addedNests
        /// and the two GUID lists gather what was created and removed across all parts and decide
        /// at the end whether the 3D view is rebuilt.
        /// </summary>
        private void BtnRepartirClick(List<int> bradavan, int niveau, bool bProvisoire)
        {
            Nestdet_Row nestdetSource = null;
            DataView dv = null;
            SOLVEVAN_Table tbl = null;
            List<Nestdet_Row> addedNests = new List<Nestdet_Row>();
            List<string> bradavanNewPartGuids = new List<string>();
            List<string> bradavanDeletedPartGuids = new List<string>();
            // current and fullCurrent live outside the loop, so a part with no nestdet row keeps
            // the previous part's levels.
            int current = 0;
            int fullCurrent = 0;
            foreach (int pceId in bradavan)
            {
                #region Recherche niveau de regroupement de la pièce dont on va répartir les quantités
                DataRow[] rows = nestdetTable.SelectDataRows("PCE_ID = " + pceId.ToString());
                if (rows.Length > 0)
                {
                    Nestdet_Row nestdetRow = rows[0].ToSpRow<Nestdet_Row>();
                    // current is the provisional grouping level; fullCurrent, the non-provisional
                    // one, is read only when phases are enabled and otherwise stays 0.
                    current = nestdetRow.NiveauRegroupementActuel(true);
                    if (Param.bPhase)
                        fullCurrent = nestdetRow.NiveauRegroupementActuel(false);
                }
                #endregion
                #region VALIDATION DU NIVEAU CHOISI PAR RAPPORT AUX FABDET
                bool ok = true;
                // Lowering the level below the current one is refused for a part listed in
                // DtFabdetGuid; raising or keeping it is not checked here.
                if (optimizeCuttingViewTable.DtFabdetGuid != null && optimizeCuttingViewTable.DtFabdetGuid.Rows.Count > 0 && niveau < current)
                {
                    Nestdet_Row nestdetRow = rows[0].ToSpRow<Nestdet_Row>();
                    if (optimizeCuttingViewTable.DtFabdetGuid.Select("PCE_ID = " + nestdetRow.PCE_ID).Length != 0)
                        ok = false;
                }
                #endregion
                if (ok == true) // Enlève la pièce sélectionné dans le datagrid
                {
                    // The level compared depends on bProvisoire: current for a provisional move,
                    // fullCurrent otherwise; an unchanged level moves nothing.
                    if (bProvisoire && current != niveau || bProvisoire == false && fullCurrent != niveau) // si on change le niveau
                    {
                        DataRow[] fabdetArray = fabdetTable.SelectDataRows("PCE_ID = " + pceId.ToString());
                        for (int i = 0; i < fabdetArray.Length; i++)
                        {
                            Fabdet_Row fabdetRow = fabdetArray[i].ToSpRow<Fabdet_Row>();
                            // reste is the quantity of this fabdet row still to place, and each
                            // fabdet row starts its search in the main table.
                            double reste = fabdetRow.LMF_QTY.ToDouble(0d);
                            tbl = nestdetTable;
                            while (reste > 0)
                            {
                                dv = new DataView((DataTable)tbl.GetTable());

                                string filter = string.Empty;

                                // Source rows are those grouped like the current level: 0 matches
                                // on part only, 1 adds the drawing, 2 the assembly, 3 both.
                                // Without phases, a level outside 0 to 3 leaves the filter empty,
                                // which a DataView treats as no filter.
                                switch (current)
                                {
                                    case 0: filter = $"PCE_ID = {pceId}"; break;
                                    case 1: filter = $"DWG_ID = {fabdetRow.DWG_ID} and PCE_ID = {pceId}"; break;
                                    case 2: filter = $"ASS_ID = {fabdetRow.ASS_ID} and PCE_ID = {pceId}"; break;
                                    case 3: filter = $"DWG_ID = {fabdetRow.DWG_ID} and ASS_ID = {fabdetRow.ASS_ID} and PCE_ID = {pceId}"; break;
                                }

                                if (Param.bPhase)
                                {
                                    // With phases, the non-provisional level narrows further: 1 by
                                    // phase, 2 by job, 3 by phase and job.
                                    switch (fullCurrent)
                                    {
                                        case 0: filter += " and PCE_ID = " + pceId; break;
                                        case 1: filter += " and FAS_ID = " + fabdetRow.FAS_ID + " and PCE_ID = " + pceId; break;
                                        case 2: filter += " and JOB_ID = " + fabdetRow.JOB_ID; break;
                                        case 3: filter += " and FAS_ID = " + fabdetRow.FAS_ID + " and JOB_ID = " + fabdetRow.JOB_ID; break;

                                    }
                                }
                                dv.RowFilter = filter;
                                // Consumes source rows one at a time from the top of the view.
                                // Example: 5 to place, sources of 3 then 4: the first is taken
                                // whole and removed, reste drops to 2; the second gives 2 and
                                // keeps 2, leaving reste at 0.
                                while ((reste > 0 && dv.Count > 0))
                                {
                                    Nestdet_Row newNestdetRow = new Nestdet_Row((DataTable)tbl.GetTable());
                                    nestdetSource = ((SP_DataRow)dv[0].Row).Row as Nestdet_Row;
                                    // The row returned by SetPropertiesFromNestdet is the one that
                                    // receives the quantity; addedNests and bradavanNewPartGuids
                                    // are passed to it along with the source row.
                                    newNestdetRow = AddAdditionalQtyProcess.SetPropertiesFromNestdet(niveau, bProvisoire, tbl, addedNests, bradavanNewPartGuids, fabdetRow, newNestdetRow, nestdetSource, storedId, projectTable, drawingTable);
                                    if (reste >= nestdetSource.NED_QTY.ToInt32(0)) // si le quantité a placé est plus grand ou = que la valeur dans la bd
                                    {
                                        newNestdetRow.NED_QTY = newNestdetRow.NED_QTY.ToInt32(0) + nestdetSource.NED_QTY.ToInt32(0); // ajuster la quantité
                                        // isLoading is raised only around the removal; the source
                                        // GUID is recorded before the row leaves the table, and
                                        // its quantity is read afterwards to reduce reste.
                                        isLoading = true;
                                        bradavanDeletedPartGuids.Add(nestdetSource.NED_GUID.ToString());
                                        tbl.Remove(nestdetSource);
                                        isLoading = false;
                                        reste -= nestdetSource.NED_QTY.ToInt32(0);
                                        // The same view is read again, so the next pass takes
                                        // whatever row is then first in it.
                                        continue; // on recommence a chercher des pieces restantes
                                    }
                                    else // si la quanité a placé est plus plus petit que la valeur dans la bd
                                    {
                                        newNestdetRow.NED_QTY = newNestdetRow.NED_QTY.ToInt32(0) + reste; // ajuster la quantité nouvelle
                                        nestdetSource.NED_QTY = nestdetSource.NED_QTY.ToInt32(0) - reste; // ajuster la quantité source
                                        reste = 0; // que tous les morceaux ont été placé
                                    }
                                }
                                // When the view runs out with quantity left, the search moves from
                                // the main table to the provisional one, and from there to rows of
                                // other nestings, loaded on first need.
                                if (reste > 0)
                                {
                                    if (ReferenceEquals(tbl, nestdetTable))
                                        tbl = nestdetTableProvisoire;
                                    else
                                    {
                                        FillnestDetTableOriginal();
                                        tbl = nestdetTableOther;
                                    }
                                }

                            }
                        }
                    }
                }
            }
            // The 3D manager is recreated over nestdetTable at full level only when rows were
            // added or removed; the preview refreshes in every case.
            if (addedNests.Count > 0 || bradavanDeletedPartGuids.Count > 0)
            {
                cam3DNestdetmanager.Dispose();
                cam3DNestdetmanager = new Cam3DNestdetTableManager(nestdetTable);
                cam3DNestdetmanager.Context.Level = Cam3DUpdateLevel.Full;
                cam3DNestdetmanager.Load();
                OnPartGroupingChanged(bradavanNewPartGuids, bradavanDeletedPartGuids);
            }
            UpdatePreviewPanel();
        }

        /// <summary>
        /// Hook with no default behaviour, called after a redistribution that added or removed
        /// rows, with the GUIDs of new rows and of removed source rows.
        /// </summary>
        protected virtual void OnPartGroupingChanged(List<string> bradavanNewPartGuids, List<string> bradavanDeletedPartGuid)
        {
        }

        private void FillnestDetTableOriginal()
        {
            // Loads only while nestdetTableOther is null, so the first result is reused by later
            // calls.
            if (nestdetTableOther == null)
            {
                int nestingId = Convert.ToInt32(nestingRow.NES_ID);
                // When iMef is positive, -1 is passed as the nesting id instead of NES_ID.
                if (this.iMef > 0)
                {
                    nestingId = -1;
                }
                nestdetTableOther = Nestdet_Factory.GetNestDetTableOtherNestingNotProvisoire(Convert.ToInt32(this.nestingRow.MEF_ID), nestingId, nestingType);
                nestdetTableOther.WsParamTable = wsParamTable;
                // The table is registered in SpDatabase and linked to nestItemTableVide on
                // NED_GUID under the dependency name NestdetNestItem.
                SpDatabase.Add(nestdetTableOther);
                SpDatabase.AddDependency(nestItemTableVide, new string[] { "NED_GUID" }, nestdetTableOther, new string[] { "NED_GUID" }, "NestdetNestItem");
            }
        }

        private DataTable GetDtWsForNesting()
        {
                // Cached after the first fetch for the current company and nestingType; a later
                // change of either is not seen.
                if (dtGrpWsWayCut == null)
                    dtGrpWsWayCut = Grp_Ws_Way_Factory.GetWsCutForGrp(CurrentCompany.ID, nestingType);
            return dtGrpWsWayCut;
        }
        #endregion
    }
}
