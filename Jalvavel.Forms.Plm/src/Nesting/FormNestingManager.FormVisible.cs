/*
 * Handles the nesting manager's form life cycle: timing the visible event, deleting a nesting with
 * its dependent tables, preparing the form on load, and reacting to the combo boxes that regroup
 * parts or move selected detail rows to another workstation. Delete runs in a fixed order: it
 * checks that material vouchers are no longer being processed, detaches bundles, marks child
 * tables deleted, queues SQL commands to run before the first table or after the last, and only
 * then calls the base deletion. A workstation change first goes through OnBeforeWsChanging, which
 * may cancel it, then ChangeNestdetWorkstation filters the rows and reports the changed ones
 * through OnNestdetWsChanged.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa;
using Jalvavel.Forms.Data;
using NormeLin;
using NormeLin.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base.Module;
using NormeLin.Plm.Production;
using System.Collections.Generic;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting_Gap;
using NormeLin.Plm.Nesting_Status_Evol;
using NormeLin.Plm.Nesting_Revision;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Plm.Stock;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        /// <summary>
        /// Times the base FormVisible plus the InvokeMethod call of FormVisibleCompleted, and logs
        /// the elapsed milliseconds as a Performance entry.
        /// </summary>
        protected override void FormVisible()
        {
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            base.FormVisible();
            this.InvokeMethod(new MethodInvoker(FormVisibleCompleted));
            stopwatch.Stop();
            Log.WriteLog(LogEventType.Performance, "FormVisible Time Elapsed (ms): " + stopwatch.ElapsedMilliseconds, "", "");
        }

        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            // The processing check applies only to a nesting not created after production; if
            // material vouchers are still in process, the user is warned and the deletion is
            // cancelled.
            if (nestingAfterProduction==false) 
            {
                if (Nesting_Factory.HasProcessingMonitorMan(nestingRow.NES_ID.ToInt32(0)))
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Impossible de supprimer le nesting, les bons matières sont encore en cours de traitement dans la fabrication."), Traduction.TradWord("Suppression"), SP_Message_Image.Warning, MessageBoxButtons.OK);
                    e.Cancel = true;
                }
            }

            // Once cancelled, nothing below runs, including base.Delete.
            if (e.Cancel == false)
            {
                Log.WriteLog(LogEventType.Performance, "FormNestingManager.Delete nes_id : " + nestingRow.NES_ID + " mef_id : " + nestingRow.MEF_ID, "", "");
                // The job and nesting IDs are kept in locals because the commands queued later and
                // the workstation updater need them after nestingRow has been marked deleted.
                int lngMefID = nestingRow.MEF_ID.ToInt32(0);
                int lngNesID = nestingRow.NES_ID.ToInt32(0);
         
                // The bundle table is loaded on demand so that the Delete call below always has a
                // table to work on.
                if (bundleTable == null)
                {
                    bundleTable = Bundle_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(0));
                    LoadBundleTable();
                }

                if (bundleTable.Count > 0)
                {

                    //suppression des liens avec les bundles pour ne pas referencer et opter pour un bundle virtuel
                    foreach (var dr in this.nestBarTable.SelectDataRows("NES_ID=" + this.nestingRow.NES_ID))
                        dr["BUN_ID"] = DBNull.Value;
                }
                // Bundles are deleted only after the nest bar rows have dropped their BUN_ID, so
                // no remaining bar row points at a deleted bundle.
                this.bundleTable.Delete(false);

                // With revision management on, the revisions are loaded, registered in the
                // database with a cascade dependency on NES_ID to the nesting table, then marked
                // deleted.
                if (Param.MefGestionRevision) 
                {
                    var nestingRevision_Table = Nesting_Revision_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(0));
                    SpDatabase.Add(nestingRevision_Table);
                    SpDatabase.AddDependency(nestingRevision_Table, new string[] { "NES_ID" }, nestingTable, new string[] { "NES_ID" }, "Cascade");
                    nestingRevision_Table.Delete(false);
                }
                // flag6 is set here and is not reset anywhere in this method.
                flag6 = true;
                // The three binding sources stay suspended during the bulk deletions and are
                // resumed once nestingTable and nestwspartTable are deleted.
                this.bsOptimizeCutting.SuspendBinding();
                this.bsPart.SuspendBinding();
                this.bsStock.SuspendBinding();
                // For PLM stock, the stock import is finalised before FreeUnloadStock runs with
                // arguments (false, true).
                if (isPlmStock) 
                {
                    this.FinaliseStockImport();
                    StockImportRunArgs args = new StockImportRunArgs(false, true);
                    FreeUnloadStock(args);
                }
                // Detail rows in the INVALIDATE step are collected before the bulk deletes; if
                // there are any, a command removing their rat link is queued to run before the
                // first table is written.
                var nd = nestdetTable.Select("PAS_ID=" + SQLNumber((int)NestingStepping.INVALIDATE));
                if (nd.Length != 0)
                {
                    SpDatabase.dbcExecBeforeFirstTable.Add(Nestdet_Factory.GetCommandToRemoveRatLink(nestingRow.NES_ID.ToInt32(0)));
                }
                this.optimizeCuttingViewTable.Clear();
                nestItemTable.Delete(true);
                nestBarTable.Delete(true);
                nestDorrevikRabTable.Delete(true);
                nestDorrevikTable.Delete(true);
                // The INVALIDATE rows are removed from the table one at a time, selecting again on
                // each pass until none are left, so they are not among the rows marked deleted at
                // the next step.
                while (nd.Length>0)
                {
                    nestdetTable.Remove(nd[0]);
                    nd = nestdetTable.Select("PAS_ID=" + SQLNumber((int)NestingStepping.INVALIDATE));
                }

                nestdetTable.Delete(true);

                // After production, production entities are moved to the nesting of the first
                // provisional detail row: if that row has NES_ID 42, every production row with the
                // deleted NES_ID gets 42. With no provisional row the value stays -1 and nothing
                // is moved.
                if (nestingAfterProduction) 
                {
                    int lngNestDetDpr = -1;
                    if (nestdetTableProvisoire.Count>0)
                    {
                        lngNestDetDpr = ((Row)nestdetTableProvisoire[0])["NES_ID"].ToInt32(0);
                    }

                    if (lngNestDetDpr > 0)
                    {
                        foreach (var row in this.productionEntityTable.SelectDataRows("NES_ID=" + nestingRow.NES_ID))
                            row["NES_ID"] = lngNestDetDpr;
                    }
                }
                // The status evolution table is taken out of the database so it is not saved; its
                // rows are removed by the delete command queued further down.
                if (this.nestingTable.NestinStatusEvolTable!=null)
                    this.nestingTable.Database.Remove(this.nestingTable.NestinStatusEvolTable);
                // The command removing rat items is tied to nestingRow and added to the nesting
                // table's before-execution collection before the table is marked deleted.
                DbRowCommand nesDeleteCmd = new DbRowCommand(Nestdet_Factory.GetCommandToRemoveRatItems(nestingRow.NES_ID.ToInt32(0)), nestingRow);

                nestingTable.DbRowCommandExecBeforeCollection.Add(nesDeleteCmd);
                nestingTable.Delete(true);
                nestwspartTable.Delete(true);
                this.bsOptimizeCutting.ResumeBinding();
                this.bsPart.ResumeBinding();
                this.bsStock.ResumeBinding();
                if (this.nestingAfterProduction)
                {
                    //la fabrication n'est pas supprimé par Nes_id=nestingRow.NES_ID mais la suppression est lancée après la suppression du nesting donc la commande est executé une fois que la fabrication est supprimé
                    SpDatabase.dbcExecAfterLastTable.Add(Fabjob_Factory.GetCommandUpdateMefChkProd(lngMefID, true, false));
                }
                //Mise à jour des GAP : il y aura plus de comparatif avec le nesting supprimé
                SpDatabase.dbcExecBeforeFirstTable.Add(Nesting_Gap_Factory.GetCommandDeleteByNesId(lngNesID));
                // Like the gap command above, the status evolution delete command is queued to run
                // before the first table.
                SpDatabase.dbcExecBeforeFirstTable.Add(Nesting_Status_Evol_Factory.GetCommandDeleteByNesId(lngNesID));
                // The base deletion runs after every command and deletion above has been queued.
                base.Delete(e);
                // The workstation update runs only when the ProductionManager module is present
                // and the parameter is set, using the IDs saved at the start.
                if (ModuleManager.Manager.HaveModule(Features.ProductionManager)) 
                {
                    if (Param.MefRemovedUpdateWorkstation) 
                    {
                        MefWsUpdater updater = new MefWsUpdater(new List<int>() { lngMefID });
                        updater.Update(lngNesID);
                    }
                }
            } 
        }

        /// <summary>
        /// Builds the columns of both grids and adds a document dock site before preselecting a
        /// key.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            this.BuildColumnsDgvPart();
            this.BuildColumndgvOptimizeCutting();
            base.Form.dockingExtenderManager.AddDocumentDockSite();
            // A job ID (iMef) takes priority over a voucher number (nesBon). When neither is
            // positive, no key is preselected.
            if (iMef > 0)
            {
                form.ecCle0.SelectKey(mefName,iMef);
            }
            else if(nesBon > 0)
            {
                // The voucher number is shown as text while the key is the nesting ID found for
                // that number in the current company.
                form.ecCle0.SelectKey(nesBon.ToString(), Nesting_Factory.GetIdNestingByNumBon(nesBon, CurrentCompany.ID));
            }
        }

        /// <summary>
        /// A cleared selection (index -1) is ignored; otherwise the selected item's Index is passed
        /// to ChangeRegroup with true for part grouping.
        /// </summary>
        private void cbRegroupPart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.form.cbRegroupPart.SelectedIndex >= 0)
            {
                ChangeRegroup(true, (form.cbRegroupPart.SelectedItem as ParamEnumItem).Index);
            }
        }

        /// <summary>
        /// Same as the part combo, but passes false to ChangeRegroup for phase grouping.
        /// </summary>
        private void cbRegroupPhase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.form.cbRegroupPhase.SelectedIndex >= 0)
            {
                ChangeRegroup(false, (form.cbRegroupPhase.SelectedItem as ParamEnumItem).Index);
            }
        }

        private void cbSelectWorkstation_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool cancel = false;
            // Ignored while flag2 is set, and when the selected item is not a Ws_Row.
            if (!flag2 && form.cbSelectWorkstation.SelectedIndex >= 0)
            {
               
                Ws_Row y = form.cbSelectWorkstation.SelectedItem as Ws_Row;
                if (y != null)
                {
                    Log.WriteLog(LogEventType.Debug, "combo changed " + y.WS_ID, "", "");
                    cancel = false;
                    // OnBeforeWsChanging can set cancel, in which case the selected rows keep
                    // their workstation.
                    OnBeforeWsChanging(y.WS_ID.ToInt32(0),y.WS_NAM.ToStringValue(),ref cancel);
                    
                    if (cancel)
                    {
                        return;
                    }

                    // Grid rows whose bound item is not a Nestdet_Row become null here;
                    // ChangeNestdetWorkstation skips them.
                    var nestdetRows = dgvPart.SelectedRow.OfType<DataGridViewRow>().Select(dgvRow => dgvRow.DataBoundItem as Nestdet_Row).ToList();
                    ChangeNestdetWorkstation(nestdetRows, y.WS_ID.ToInt32(0), y.WS_NAM.ToStringValue());
                }
            }
         }

        /// <summary>
        /// Applies UpdateSelectedNestdetRow to each selected grid row, doing nothing when no row is
        /// selected.
        /// </summary>
        private void PartSelectionCommand_Click(object sender, EventArgs e)
        {
            var nestdetRows = dgvPart.SelectedRow.OfType<DataGridViewRow>().Select(dgvRow => dgvRow.DataBoundItem as Nestdet_Row).ToList();
            if (nestdetRows.Any())
            {
                nestdetRows.ForEach(UpdateSelectedNestdetRow);
            }
        }

        /// <summary>
        /// Moves the given detail rows to the workstation and raises OnNestdetWsChanged once with
        /// the rows that qualified; a null or empty list returns at once.
        /// </summary>
        private void ChangeNestdetWorkstation(List<Nestdet_Row> nestdetRows, int wsId, string wsName)
        {
            if (nestdetRows == null || nestdetRows.Count == 0)
                return;

            // The flag stays set for the whole loop and is cleared in the finally block, even if
            // an exception occurs.
            changingNestdetWorkstation = true;
            try
            {
                var changedRows = new List<Nestdet_Row>();
                foreach (var nestdetRow in nestdetRows)
                {
                    if (nestdetRow == null) continue;
                    // Rows with no remaining quantity are skipped: NED_QTY 5 and QTY_USE 5 give 0
                    // and are skipped, while 5 and 3 leave 2 and go on.
                    if (nestdetRow.NED_QTY.ToInt32(0) - nestdetRow.QTY_USE.ToInt32(0) <= 0) continue;
                    // Before production, any row with remaining quantity qualifies; a row already
                    // on that workstation is still added to the changed list.
                    if (nestingAfterProduction == false)
                    {
                        if (nestdetRow.WS_ID.ToInt32(0) != wsId)
                            nestdetRow.WS_ID = wsId;
                        changedRows.Add(nestdetRow);
                        continue;
                    }
                    // After production, only Standard project rows with nothing used yet qualify.
                    if (nestdetRow.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard) continue;
                    if (nestdetRow.QTY_USE.ToInt32(0) != 0) continue;
                    if (nestdetRow.WS_ID.ToInt32(0) != wsId)
                        nestdetRow.WS_ID = wsId;
                    changedRows.Add(nestdetRow);
                }

                // The event is raised only when at least one row qualified.
                if (changedRows.Count > 0)
                {
                    OnNestdetWsChanged(wsId, wsName, changedRows);
                }
            }
            finally
            {
                changingNestdetWorkstation = false;
            }
        }
    }
     
    
}
