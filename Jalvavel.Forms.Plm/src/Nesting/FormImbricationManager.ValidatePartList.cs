/*
 * Supports the imbrication manager's fabjob grid: it asks before saving modified parts with
 * certain statuses, turns the selected filter button into a filter list, and loads or refreshes
 * fabjob rows through Fabjob_Factory.GetFabJobWithInfoNesting. Adding and refreshing both set
 * SuspendBindingNormeLinBase while rows change. They then pass the changed rows to
 * progressMonitorManager when it exists and showProgress is set. The single-row and grid-driven
 * helpers all lead into the collection forms of AddProduction and SetProgress. Two further helpers
 * flag in-stock nestings of given fabjob ids as deleted and run a tube destructor process over
 * removed part ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship;
using ZalneBex.Enums.Nesting;
using Jalvavel.Processes.Plm.Tube;

namespace Jalvavel.Forms.Plm.Nesting;

public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
{
    #region Methods

    /// <summary>
    /// Returns true only when the user cancels the confirmation, so true means stop saving. False
    /// means there was nothing to confirm or the user chose OK.
    /// </summary>
    private bool ValidatePartList()
    {
        // With no selection there is nothing to confirm, so saving may go ahead.
        if ((this.selectedFabjobs == null ? 0 : 1) == 0 || this.selectedFabjobs.Count <= 0)
        {
            return false;
        }
        foreach (var fabJob in this.selectedFabjobs)
        {
            // Only rows edited in the grid are checked. Added, unchanged or deleted rows pass
            // without a prompt.
            if (((Row)fabJob).RowInternalState != DataRowState.Modified)
            {
                continue;
            }
            var mefStatus = fabJob.MEF_STA.ToInt32();
            string message = "";
            // Statuses 20, 60 and 70 each have their own warning, and any other status needs no
            // confirmation.
            if (mefStatus == 20)
            {
                message = Traduction.TradWord("Cette pièce est en cours de nesting avec le code produit de cette page. Voulez vous poursuivre l'enregistrement ?");
            }
            else if (mefStatus == 60)
            {
                message = Traduction.TradWord("Cette pièce est nestée avec le code produit de cette page. Voulez vous poursuivre l'enregistrement ?");
            }
            else if (mefStatus == 70)
            {
                message = Traduction.TradWord("Attention ! Cette pièce changera de statut. Voulez vous poursuivre l'enregistrement ?");
            }
            else
            {
                continue;
            }
            // Only the first modified row with one of those statuses is asked about, because the
            // method returns right after the answer. For example, two modified rows with status 60
            // give one dialog, and OK returns false.
            return (ElnoRa.MessageBox.Show(message, Traduction.TradWord("Enregistrement"), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.Cancel);
        }
        return false;
    }

    /// <summary>
    /// Builds the fabjob list filter from the selected button as "Key=ID" using filterElement's ID,
    /// so the project button with ID 12 gives "Project=12". The any-filter button, or a button that
    /// matches no branch, yields an empty list.
    /// </summary>
    private FilterStringList ReloadMefList()
    {
        var list = new FilterStringList();
        if (this.selectedButton == this.Form.btnAnyFilter)
        {
            return list;
        }
        else if (this.selectedButton == this.Form.btnProfileFilter)
        {
            list.Add("Profile=" + this.filterElement.ID);
        }
        else if (this.selectedButton == this.Form.btnProjectFilter)
        {
            list.Add("Project=" + this.filterElement.ID);
        }
        else if (this.selectedButton == this.Form.btnCustomerFilter)
        {
            list.Add("Customer=" + this.filterElement.ID);
        }
        else if (this.selectedButton == this.Form.btnStatusFilter)
        {
            list.Add("Status=" + this.filterElement.ID);
        }
        return list;
    }

    private void SetProgress(bool showProgress = true)
    {
        // Does nothing when the grid has no current row or the row is not bound to a Fabjob_Row.
        if (this.Form.dgvMef.CurrentRow != null && this.Form.dgvMef.CurrentRow.DataBoundItem is Fabjob_Row row)
        {
            this.SetProgress(row, showProgress);
        }
    }

    private void TryToSetProgressAll()
    {
        // Refreshes progress for the whole fabjobTable, and is skipped until both the monitor and
        // the table are set.
        if (this.progressMonitorManager != null && this.fabjobTable != null)
        {
            this.progressMonitorManager.SetProgress(this.fabjobTable, true);
        }
    }

    private void SetSelectCurrentFabJob()
    {
        if (this.Form.dgvMef.SelectedRow != null)
        {
            if (this.Form.dgvMef.SelectedRow.Count <= 0)
            {
                return;
            }
            var rows = new List<Fabjob_Row>();
            // Rows not bound to a Fabjob_Row are skipped, and the rest are refreshed together with
            // one query through the collection overload.
            foreach (DataGridViewRow t in this.Form.dgvMef.SelectedRow)
            {
                if (t.DataBoundItem is Fabjob_Row)
                {
                    rows.Add((Fabjob_Row)t.DataBoundItem);
                }
            }
            this.SetProgress(rows, true);
        }
    }

    /// <summary>
    /// Single-id wrapper that returns the first added row, or null when the id was not found.
    /// </summary>
    private Fabjob_Row AddProduction(int rdoId, bool showProgress = true)
    {
        var infos = this.AddProduction(new[] { rdoId }, showProgress);
        if (infos != null && infos.Length > 0)
        {
            return infos[0];
        }
        return null;
    }

    /// <summary>
    /// Returns null when the query finds none of the ids. Otherwise it returns the rows added to
    /// fabjobTable, after refreshing their progress when showProgress is set.
    /// </summary>
    private Fabjob_Row[] AddProduction(IEnumerable<int> rdoIds, bool showProgress = true)
    {
        if (rdoIds == null)
        {
            throw new ArgumentNullException(aps.aicm(456123));
        }
        // Binding stays suspended while rows are added, and the finally block restores it even
        // when the query or the add throws.
        this.SuspendBindingNormeLinBase = true;
        try
        {
            var hashRemoveRdoId = new HashSet<int>();
            foreach (var id in rdoIds)
            {
                if (this.fabjobTable.FindPrimaryKey(id) != null)
                    hashRemoveRdoId.Remove(id);
            }

            if (hashRemoveRdoId.Count > 0)
            {
                HashSet<int> idList = new HashSet<int>(rdoIds);
                idList.ExceptWith(hashRemoveRdoId);
                rdoIds = idList;
            }

            var haveProductionScheduling = ModuleManager.Manager.HaveModule(Features.ProductionScheduling);
            var dataTable = Fabjob_Factory.GetFabJobWithInfoNesting(CurrentCompany.ID, null, -1, -1, -1, -1, true, true,
                haveProductionScheduling, MefArchiveStatusFilter.Undefined, null, rdoIds, false);
            if (dataTable.Count <= 0)
            {
                return null;
            }
            // The rows are added first, so the progress refresh below runs on rows already held in
            // fabjobTable.
            var addedRows = this.fabjobTable.AddRowFromTable(dataTable, false, null);
            // Progress is refreshed only for the newly added rows, not for the whole table.
            if (showProgress)
            {
                if (this.progressMonitorManager != null)
                {
                    this.progressMonitorManager.SetProgress(addedRows, false);
                }
            }
            return addedRows;
        }
        finally
        {
            this.SuspendBindingNormeLinBase = false;
        }
    }

    private void SetProgress(Fabjob_Row mef, bool showProgress = true)
    {
        this.SetProgress(new[] { mef }, showProgress);
    }

    /// <summary>
    /// Reloads every non-deleted row from the database. Rows the query returns are overwritten with
    /// fresh values and accepted, and rows it no longer returns are removed from their table.
    /// Deleted rows are neither queried nor touched.
    /// </summary>
    private void SetProgress(IEnumerable<Fabjob_Row> mefRows, bool showProgress = true)
    {
        if (mefRows == null)
        {
            throw new ArgumentNullException(aps.aicm(455720));
        }
        this.SuspendBindingNormeLinBase = true;
        var hashedEditedMef = new List<Fabjob_Row>();
        var hashedRemovedMef = new List<Fabjob_Row>();

        var haveProductionScheduling = ModuleManager.Manager.HaveModule(Features.ProductionScheduling);
        var dataTable = Fabjob_Factory.GetFabJobWithInfoNesting(CurrentCompany.ID, null, -1, -1, -1, -1, true, true,
            haveProductionScheduling, MefArchiveStatusFilter.Undefined, null,
            mefRows.Where(mef => !mef.IsDelete).Select(mef => mef.MEF_ID.ToInt32()), false);
        foreach (var mef in mefRows)
        {
            if (mef.IsDelete)
                continue;
            var local = dataTable.FindPrimaryKey(mef.MEF_ID.ToInt32());
            if (local != null)
            {
                mef.UpdateWithDataRow(local.DataRow, true, null);
                hashedEditedMef.Add(mef);
                // Accepting changes after the update keeps the refresh from leaving the row
                // Modified, which ValidatePartList would otherwise treat as an edit needing
                // confirmation.
                mef.AcceptChanges();
                continue;
            }
            hashedRemovedMef.Add(mef);
        }
        // Removal runs after the loop, so rows are not taken out of a table while mefRows, which
        // may come from that table, is still being enumerated.
        foreach (var mef in hashedRemovedMef)
        {
            // The Contains check skips rows already gone from their table, for example when the
            // same row appears twice in mefRows.
            if (mef.Table.Contains(mef))
            {
                mef.Table.RemoveRow(mef);
            }
        }
        if (showProgress)
        {
            // Only rows that were actually refreshed get progress, so removed rows are left out.
            if (this.progressMonitorManager != null && hashedEditedMef.Count > 0)
            {
                this.progressMonitorManager.SetProgress(hashedEditedMef, false);
            }
        }
        this.SuspendBindingNormeLinBase = false;
        // The grid is redrawn once binding resumes so it shows the updated values.
        this.Form.dgvMef.Refresh();
    }

    private void TryToMarkInStock(HashSet<int> mefIdHashSet)
    {
        // Does nothing unless aiiu is set.
        if (!this.aiiu)
        {
            return;
        }
        if (mefIdHashSet != null && mefIdHashSet.Any())
        {
            // This set collects NES_ID values of nestings whose NES_DORREVIK equals 1, not fabjob
            // ids.
            var inStockMefIdHashSet = new HashSet<int>();
            var nestingList = Nesting_Factory.GetAllNestingByMefIdList(mefIdHashSet);
            if (nestingList != null && nestingList.Any())
            {
                foreach (var nesting in nestingList)
                {
                    if (nesting.NES_DORREVIK.ToInt32() == 1) //si Nesting est en stock
                    {
                        //Marquer le nesting pour le mettre à jour plus tard
                        inStockMefIdHashSet.Add(nesting.NES_ID.ToInt32());
                    }
                }
            }

            //Mettre à jour les ligne de nesting dans stock
            Nesting_Factory.SetNestingsStockChangeType(inStockMefIdHashSet, NestingStockChangeType.RowDeleted, null);
        }
    }

    /// <summary>
    /// Runs a SolrozoTubeDestructor with the Delete3DPart command over the removed part ids inside
    /// a FormProcess, with logging on and cancellation off.
    /// </summary>
    private void TryToCleanToolTube(List<int> removedPartIdList)
    {
        var up = new FormProcess(new SolrozoTubeDestructor(), false,true);
        try
        {
            var param = new SolrozoTubeDestructorRunArgs(SolrozoTubeDestructorRunArgs.SolrozoTubeDestructorCommand.Delete3DPart)
            {
                RemovedPartIdList = removedPartIdList
            };
            up.LogEnabled = true;
            up.WorkerSupportsCancellation = false;
            try
            {
                // Any exception from the run is logged and not rethrown, so the caller carries on
                // after a failed cleanup.
                var information = (SolrozoTubeDestructorResult)up.RunWorkerAsync(param);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, aps.aicm(455695));
            }
        }
        finally
        {
            // The process is disposed in every case, including when the run failed.
            if (up != null)
            {
                ((IDisposable)up).Dispose();
            }
        }
    }

    #endregion
}
