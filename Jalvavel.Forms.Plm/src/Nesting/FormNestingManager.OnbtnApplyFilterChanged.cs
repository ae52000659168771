/*
 * Drives the nesting manager's filter toggle, its workstation manager button and two background
 * actions. The filter dialog edits the shared nestingFilter, and BtnApplyFilterCheckedChanged
 * turns its id lists into filter expressions through GetFilterFromList. It then assigns them to
 * the nestdet, stock view and optimize-cutting binding lists. The workstation button rebuilds the
 * authorized workstation query and the tube button visibility after its modal form closes. The
 * nested-parts and cut-size buttons suspend the progress tree views and start a
 * BackGroundWorkerForm; the nested-parts work marks each selected grid row as nested and reports
 * percent progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Transactions;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.StockView;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex;
using Log = ValvoNia.UI.Log;



namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : Jalvavel.Forms.Data.FormStandardManager<T>
        where T : FormNesting
    {
        private void OnbtnApplyFilterChanged(object sender, EventArgs e)
        {
            // The dialog gets the optimize-cutting table and a copy of the current filter before
            // Load, so it opens on the filter already in force.
            var nf = new FormConfigureNestingFilterManager(optimizeCuttingViewTable);
            try
            {
                nf.NestingFilter = nestingFilter;
                nf.Load();
                if (nf.ShowDialog() == DialogResult.OK)
                {
                    nestingFilter = nf.NestingFilter;
                    // If the toggle is already checked, setting Checked to true again changes
                    // nothing, so the handler is called directly to apply the new filter;
                    // otherwise checking the toggle is used instead.
                    if (((FormNesting)this.form).btnApplyFilter.Checked)
                        BtnApplyFilterCheckedChanged(sender, new System.EventArgs());
                    else
                        ((FormNesting)this.form).btnApplyFilter.Checked = true;
                }
            }
            finally
            {
                if (nf != null)
                {
                    nf.Dispose();
                }
            }
        }

        protected virtual void BtnApplyFilterCheckedChanged(object sender, EventArgs e)
        {
            // On combine les filtres utilisateur et fixes
            if (((FormNesting)this.form).btnApplyFilter.Checked)
            {
                string filterW = string.Empty;
                string filterM = string.Empty;
                string filterT = string.Empty;

                // Each list becomes a condition, or an empty string when it has no ids, so empty
                // lists drop out of the combination.
                string filterWS = GetFilterFromList("WS_IDT", nestingFilter.WorkstationList);
                string filterPROFILE = GetFilterFromList("PROFILE_IDT", nestingFilter.ProfileList);

                filterM = GetFilterFromList("MATERIAL_IDT", nestingFilter.MaterialList);
                if (filterM != string.Empty)
                {
                    // " AND " is added only when both sides are non-empty, so no expression starts
                    // or ends with a dangling AND.
                    if (filterPROFILE != string.Empty)
                        filterPROFILE += " AND ";
                    filterPROFILE += filterM;
                }

                filterT = GetFilterFromList("TREATMENT_IDT", nestingFilter.TreatmentList);
                if (filterT != string.Empty)
                {
                    if (filterPROFILE != string.Empty)
                        filterPROFILE += " AND ";
                    filterPROFILE += filterT;
                }

                // Example: workstations [3], profiles [], materials [5,7], treatments [] give
                // filterPROFILE "MATERIAL_IDT IN ( 5 , 7 )" and filterW "WS_IDT = 3 AND
                // MATERIAL_IDT IN ( 5 , 7 )". With all lists empty, filterW is empty and the
                // tables show every row.
                filterW = filterWS;
                if (filterW != string.Empty)
                {
                    if (filterPROFILE != string.Empty)
                        filterW += " AND ";
                }
                filterW += filterPROFILE;

                ((SortableBindingList<Nestdet_Row>)nestdetTable).Filter = filterW;
                ((SortableBindingList<StockViewRow>)stockViewTable).Filter = filterPROFILE;
                ((SortableBindingList<OptimizeCuttingViewRow>)optimizeCuttingViewTable).Filter = filterW;
            }
            else // On enleve les filtres
            {
                ((SortableBindingList<Nestdet_Row>)nestdetTable).Filter = string.Empty;
                ((SortableBindingList<StockViewRow>)stockViewTable).Filter = null;
                ((SortableBindingList<OptimizeCuttingViewRow>)optimizeCuttingViewTable).Filter = string.Empty;
                // The bar id renumbering runs once after the filters are removed, and the flag is
                // then cleared so it does not repeat on the next uncheck.
                if (optimizeCuttingViewTable.NeedTestBarIdt)
                {
                    optimizeCuttingViewTable.NewBarIdtNumber();
                    optimizeCuttingViewTable.NeedTestBarIdt = false; // false => without sort and filter
                }
            }

            // This runs in both branches, so the not-totally-nested filter is applied again after
            // every filter change.
            ApplyNotTotallyNestedFilter();
        }

        /// <summary>
        /// Builds "field = id" for one id and "field IN ( a , b , ... )" for several. For example
        /// [4, 9, 12] gives "F IN ( 4 , 9 , 12 )". An empty list returns an empty string. The ids
        /// are ints, so no quoting is needed.
        /// </summary>
        string GetFilterFromList(string fieldName, List<int> filterList)
        {
            string filter = string.Empty;
            if (filterList.Count > 0)
            {
                if (filterList.Count == 1)
                    filter = fieldName + " = " + filterList[0].ToString();
                else
                {
                    filter = fieldName + " IN ( " + filterList[0].ToString();
                    for (int i = 1; i < filterList.Count; i++)
                        filter += " , " + filterList[i].ToString();
                    filter += " )";
                }
            }
            return filter;
        }

        void OnbtnWorkstationManagerClick(object sender, System.EventArgs e)
        {
            Log.WriteLog(LogEventType.UPDATE, "Consult/Edit workstation list", "", "");
            var f = new Jalvavel.Forms.Plm.FormWorkstationManager();
            f.SetDroits(mefFunction);
            f.DisableBtnNextDbInput = true;
            // The workstation manager is shown modally, so FormRetour is read only after the user
            // closes it.
            this.OpenModalManagedForm(f, false);
            var ret = f.FormRetour();
            var authorizableMachines = Ws_Factory.GetForFormNesting(CurrentCompany.ID, nestingType);
            // The authorized workstation query is rebuilt with the chosen workstation key, or with
            // -1 when the form returned nothing.
            InitAuthorizedWsQuery(authorizableMachines, ret is null ? -1 : ret.ValCle.ToInt32(0));
            if (ret != null)
            {
                OnFormWorkstationManagerClosed(ret.ValCle.ToInt32(0));
            }

            // Tube nesting is re-evaluated because the workstation edits may have changed it.
            tubeNestingEnabled = Param.ComplexPartManagement || (Solrozo.Base.Helpers.ActcutManager.DetectedVersion == ActcutVersion.ActcutUnknown && ExportSolrozoNestingButtonEnabled(true));
            // The visibility of btnDocViewerTube stands for all three tube buttons, and they are
            // updated only when the computed state differs from it.
            if (tubeNestingEnabled != this.form.btnDocViewerTube.Visible)
            {
                this.form.btnNestingTube.Visible = tubeNestingEnabled;
                this.form.btnPathFinderTube.Visible = tubeNestingEnabled;
                this.form.btnDocViewerTube.Visible = tubeNestingEnabled;
            }
        }

        void OnbtnNestedPartsClick(object sender, System.EventArgs e)
        {
            Log.WriteLog(LogEventType.UPDATE, "Set nested row", "", "");
            var bw = new BackGroundWorkerForm(false, false, false);
            try
            {
                // Suspend computing
                tvNestingProgress.SuspendComputing();

                if (tvNestingProgressStock != null)
                    tvNestingProgressStock.SuspendComputing();

                // BackGroundWorkerForm bw
                bw.Text = "Trying to set rows";
                bw.WaitingTime = 0;
                bw.WorkerReportsProgress = true;
                // Completion is wired before RunWorkerAsync so OnNestedPartsCompleted reselects
                // the row and refreshes the stock tree when the work ends.
                bw.RunWorkerCompleted += this.OnNestedPartsCompleted;
                bw.WorkerSupportsCancellation = true;
                bw.DoWork += this.OnNestedPartsWorking;
                bw.RunWorkerAsync();
            }
            finally
            {
                if (bw != null)
                {
                    bw.DoWork -= this.OnNestedPartsWorking;
                    bw.RunWorkerCompleted -= this.OnNestedPartsCompleted;
                    bw.Dispose();
                    bw = null;
                }
            }
        }


        /// <summary>
        /// The selection is copied into a list first, so the loop works on a fixed set of rows.
        /// Grid rows whose bound item is not a Nestdet_Row are skipped.
        /// </summary>
        private void OnNestedPartsWorking(object sender, DoWorkEventArgs x)
        {
            int currentPerCent = 0;
            // Liste des GL sélectionnés
            List<Nestdet_Row> selectionnedNestdet = new List<Nestdet_Row>();
            foreach (DataGridViewRow row in this.dgvPart.SelectedRow)
            {
                Nestdet_Row nestdet = row.DataBoundItem as Nestdet_Row;
                if (nestdet != null)
                    selectionnedNestdet.Add(nestdet);
            }

            // Count row to compute
            int rowComputed = 0;
            MultiThreading multiThreading = new MultiThreading(this.dgvPart);
            try
            {
                foreach (var nestDet in selectionnedNestdet)
                {
                    // Cancellation is checked before each row, and rows already set stay nested
                    // when the loop stops early.
                    if (((BackGroundWorkerForm)sender).CancellationPending)
                    {
                        return;
                    }

                    rowComputed++;
                    // SetRowNested is called through the MultiThreading helper created on dgvPart,
                    // not directly from the worker.
                    multiThreading.InvokeMethod(new MethodInvoker(() => nestdetTable.SetRowNested(nestDet)));
                    // Progress is reported only when the rounded percent changes. For 3 rows it
                    // reports 33, 67 and 100. For 300 rows, the first row gives 0.33, which rounds
                    // to 0, equals the start value and is not reported.
                    var newPerCent = (int)Math.Round((double)rowComputed / (double)selectionnedNestdet.Count * 100);
                    if (newPerCent == currentPerCent)
                        continue;

                    currentPerCent = newPerCent;
                    ((BackGroundWorkerForm)sender).ReportProgress(currentPerCent);
                }
            }
            finally
            {
                multiThreading = null;
            }
        }

        /// <summary>
        /// nested parts Comleted
        /// </summary>
        private void OnNestedPartsCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The stock tree view is refreshed only when it exists, matching the null check used
            // when it was suspended.
            SelectTechnicalRow();
            if (tvNestingProgressStock != null)
                RefreshNestingTreeviewStock();
        }


        /// <summary>
        /// Uses the same pattern as the nested-parts button: it suspends both tree views, passes
        /// the work to OnCutsizeWorking and the finishing step to OnCutsizeCompleted, and allows
        /// cancellation and progress reports.
        /// </summary>
        void OnbtnCutsizeClick(object sender, System.EventArgs e)
        {
            Log.WriteLog(LogEventType.UPDATE, "Progress & Computing cut sizes", "", "");
            var bw = new BackGroundWorkerForm(false, false, false);
            try
            {
                // Suspend computing
                tvNestingProgress.SuspendComputing();

                if (tvNestingProgressStock != null)
                    tvNestingProgressStock.SuspendComputing();

                bw.Text = "Unravelling tube parts and compute cutsizes";
                bw.WorkerReportsProgress = true;
                bw.RunWorkerCompleted += this.OnCutsizeCompleted;
                bw.WorkerSupportsCancellation = true;
                bw.WaitingTime = 0;
                bw.DoWork += this.OnCutsizeWorking;
                bw.RunWorkerAsync();
            }
            finally
            {
                if (bw != null)
                {
                    bw.DoWork -= this.OnCutsizeWorking;
                    bw.RunWorkerCompleted -= this.OnCutsizeCompleted;
                    bw.Dispose();
                    bw = null;
                }
            }
        }
    }
}
