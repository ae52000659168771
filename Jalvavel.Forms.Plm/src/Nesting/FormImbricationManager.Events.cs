/*
 * Event handlers for the imbrication manager form drive two load cycles run by
 * FormStandardManager: one for the fabjob (MEF) table and one for the nesting-detail composition
 * table. For each cycle, a DataRequired handler picks the loaders or the query, and a
 * DataCompleted handler swaps the table registered in SpDatabase, clears isUpdating, refreshes
 * button states and progress, and gives focus back to focusedControl when one is set. The
 * BeginLoading handler aborts pending progress and raises isUpdating first, so the grid RowsAdded
 * and RowsRemoved handlers skip changes made during a load and report only later ones, and only
 * while their own tab is selected. Filter buttons, double-clicks, reload requests and save errors
 * are passed on to other methods of the class.
 */
#undef DEBUG_FULL
#define DEBUG_LIGHT
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Base.Customer;
using NormeLin.Base.Enums;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms.Data;
using MessageBox = ElnoRa.Data.MessageBox;
using ProgressMonitor = Jalvavel.Processes.Plm.ProgressMonitor;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<Jalvavel.Forms.Plm.Nesting.FormImbrication>
    {
        #region Event

        #region Event - fabJobTable (Called by FormStandardManager)

        /// <summary>
        /// Fills e.Data and e.ProgressType, and in one branch also e.Index, with loaders keyed by
        /// name, chosen by the runtime type of e.Table. The "fabJobTable" entry is added only when
        /// the ProductionManager module is present, and the "stockTable" entry only when btnStock
        /// is checked. When e.Table matches none of the types tested, no loader is registered at
        /// all.
        /// </summary>
        private void SdtFabjobTable_DataRequired(object sender, DataReqiredEventArgs e)
        {
            FilterStringList filterList = new FilterStringList();
            MefStatusFilter[] v_enum = ((EnumSelectorItem<MefStatusFilter>)base.Form.fabjobStateFilterSelector).GetSelectedValues();
            MefArchiveStatusFilter myEnum = ((EnumSelectorItem<MefArchiveStatusFilter>)base.Form.mefStateFilterSelector).Value;
            if (v_enum.IsNull() && myEnum != MefArchiveStatusFilter.All)
            {
                filterList.Add(Fabjob_Row.MEF_STATE + @" IN (" + myEnum.NewMefStateConditionFromArchiveStatus());
            }
            else if (!v_enum.IsNull())
            {
                filterList.Add(Fabjob_Row.MEF_STATE + @" IN (" + v_enum.ToStringClause() + ")");
            }
            // The type tests run in order and the first match wins, so an e.Table matches at most
            // one branch.
            if (e.Table is Project_Table)
            {
                if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                {
                    e.Data.Add("fabJobTable", new LoadView(GetFablobDataForProject_Plm));
                    e.ProgressType.Add("fabJobTable", ProgressMonitor.ProgressType.Stock);
                }
                if (base.Form.btnStock.Checked)
                {
                    e.Data.Add("stockTable", new LoadView(GetFablobDataForProject_Stock));
                    e.ProgressType.Add("stockTable", ProgressMonitor.ProgressType.Supply);
                }
            }
            else if (e.Table is Customer_Table)
            {
                if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                {
                    e.Data.Add("fabJobTable", new LoadView(GetFablobDataForCustomer_Plm));
                    e.ProgressType.Add("fabJobTable", ProgressMonitor.ProgressType.Stock);
                }
                if (base.Form.btnStock.Checked)
                {
                    // For a customer table the stock loader is a lambda that ignores its three
                    // arguments and asks Fabjob_Factory for stock data of the current company
                    // only.
                    LoadView dataGetter2 = new LoadView((sourceList, rowList, partialLoad) =>
                    {
                        return Fabjob_Factory.GetFabjobDataForCustomer_ForPrice_Stock(CurrentCompany.ID, (ConnectionFlavorBase)null);
                    });
                    e.Data.Add("stockTable", dataGetter2);
                    e.ProgressType.Add("stockTable", ProgressMonitor.ProgressType.Supply);
                }
            }
            else if (e.Table is Profile_Table)
            {
                if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                {
                    e.Data.Add("fabJobTable", new LoadView(GetFablobDataForProfiles_Plm));
                    e.ProgressType.Add("fabJobTable", ProgressMonitor.ProgressType.Stock);
                }
                if (base.Form.btnStock.Checked)
                {
                    e.Data.Add("stockTable", new LoadView(GetFablobDataForProfiles_Stock));
                    e.ProgressType.Add("stockTable", ProgressMonitor.ProgressType.Supply);
                }
            }
            else if (e.Table is Fabjob_Table || e.Table is List<Fabjob_Row>)
            {
                if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                {
                    LoadView dataGetter = new LoadView((sourceList, rowList, partialLoad) =>
                    {
                        // The date argument is null when Param.FilterOnDate is false, otherwise
                        // Param.StartPrevisionalProduction; CurrentCompany.ID and
                        // AtelierTable.Current are read when the loader runs, not when it is
                        // registered.
                        return Fabjob_Factory.GetFabjobMonitor(null, null, CurrentCompany.ID, AtelierTable.Current, Param.FilterOnDate == false ? (DateTime?)null : Param.StartPrevisionalProduction, null, null);
                    });
                    // Only the Fabjob branch adds e.Index entries, each naming "INDEX_KEY" under
                    // the same key later used in e.Data and e.ProgressType.
                    e.Index.Add("fabJobTable", "INDEX_KEY");
                    e.Data.Add("fabJobTable", dataGetter);
                    e.ProgressType.Add("fabJobTable", ProgressMonitor.ProgressType.Stock);
                    // The "subContractingTable" loader is registered only when both the
                    // ProductionManager module is present and Param.SubContracting is set.
                    if (Param.SubContracting)
                    {
                        LoadView dataGetter1 = new LoadView((sourceList, rowList, partialLoad) =>
                        {
                            return Fabjob_Factory.GetFabjobDataForCustomer_ForPrice_Plm(CurrentCompany.ID, (ConnectionFlavorBase)null);
                        });
                        e.Index.Add("subContractingTable", "INDEX_KEY");
                        e.Data.Add("subContractingTable", dataGetter1);
                        e.ProgressType.Add("subContractingTable", ProgressMonitor.ProgressType.Stock);
                    }
                }
                if (base.Form.btnStock.Checked)
                {
                    LoadView dataGetter = new LoadView((sourceList, rowList, partialLoad) =>
                    {
                        return Fabjob_Factory.GetStockDataMonitor(CurrentCompany.ID, 0, (ConnectionFlavorBase)null);
                    });
                    e.Index.Add("stockTable", "INDEX_KEY");
                    e.Data.Add("stockTable", dataGetter);
                    e.ProgressType.Add("stockTable", ProgressMonitor.ProgressType.Supply);
                }
            }
            else if (e.Table is NormeLin.Plm.Nestdet.Nestdet_Table)
            {
                if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                {
                    // With no selectedButton the nesting-detail branch registers nothing, even
                    // when the module is present.
                    if (selectedButton != null)
                    {
                        FilterStringList tempFilterList = aada();
                        if (tempFilterList != null && tempFilterList.Count > 0)
                        {
                            filterList.Add((string)tempFilterList);
                        }
                        // This is the only branch that reports progress as SectionNesting rather
                        // than Stock or Supply.
                        e.Data.Add("fabJobTable", new LoadView(GetImbricationDataForSection));
                        e.ProgressType.Add("fabJobTable", ProgressMonitor.ProgressType.SectionNesting);
                    }
                }
            }
        }

        private void SdtFabjobTable_DataCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // On a load error the message is shown and the form quits at once, so isUpdating is
            // not cleared and the registered fabjob table is left as it was.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error);
                Action_Quit();
                return;
            }
            if (fabjobTable != null)
            {
                SpDatabase.Remove(fabjobTable);
            }
            // The previous fabjob table is unregistered from SpDatabase before the new one is
            // taken, so only the most recent load stays attached; a data source that is not a
            // Fabjob_Table leaves fabjobTable null and nothing registered.
            fabjobTable = e.DataSource as global::NormeLin.Plm.Fabjob.Fabjob_Table;
            if (fabjobTable != null)
            {
                SpDatabase.Add(fabjobTable);
            }
            // isUpdating is set to true in BeginLoading and cleared here, so the RowsAdded and
            // RowsRemoved handlers ignore the grid churn caused by the load itself.
            isUpdating = false;
            DataRow[] temp = fabjobTable.SelectDataRows(Fabjob_Row.NBR + @" > 0");
            // btnControl is enabled only when at least one loaded row has NBR greater than zero;
            // for example, rows with NBR 0 and 0 leave it disabled, and rows with NBR 0 and 3
            // enable it.
            base.Form.btnControl.Enabled = temp.Length > 0;
            // btnRecalcTimes needs a non-empty table and is disabled whenever the user holds the
            // ManualSectionNesting authorisation.
            base.Form.btnRecalcTimes.Enabled = fabjobTable.Count > 0 && VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.ManualSectionNesting) == false;
            RefreshControlsEnabled();
            // A pending value in mefId is consumed once after the load completes, then reset to -1
            // so a later reload does not repeat it; openedFromMef likewise switches to the imbrication tab
            // only once.
            if (mefId > 0)
            {
                SelectMef(mefId);
                mefId = -1;
                if (openedFromMef)
                {
                    openedFromMef = false;
                    base.Form.spTabStrip1.SelectedTab = base.Form.btnLevelImbrication;
                }
            }
            if (progressMonitorManager != null)
            {
                // The progress monitor is handed the new table only after the buttons and the
                // pending MEF selection are updated.
                progressMonitorManager.SetProgress(fabjobTable, false);
            }
            if (focusedControl != null)
            {
                // When focusedControl is set it keeps the focus, and the grid is told not to take it.
                e.ForceGridFocus = false;
                focusedControl.Focus();
            }
            // lastRefreshDate is stamped with local time once the load has been applied.
            lastRefreshDate = System.DateTime.Now;
            // OnLoadStateString gets true after a completed load, while the grid row handlers pass
            // false for row changes made outside a load.
            OnLoadStateString(true);
            aacf();
            // The additional-information display of dgvMef follows the current checked state of
            // btnAdditionalsInformations after each reload.
            DisplayAdditionnalsInformations(base.Form.dgvMef, this.form.btnAdditionalsInformations.Checked);
            zyq();
        }

        #endregion Event - fabJobTable (Called by FormStandardManager)

        #region Event - dgvMef (Called by FormStandardManager)

        private void DgvMef_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OpenFabjobManager();
        }

        private void DgvMef_DoubleClick(object sender, EventArgs e)
        {
            OpenFabjobManager();
        }

        /// <summary>
        /// Rows removed during a load, or while a tab other than the MEF level is selected, leave
        /// the load state untouched.
        /// </summary>
        private void DgvMef_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (!isUpdating
                && base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelMef)
            {
                OnLoadStateString(false);
            }
        }

        /// <summary>
        /// Same rule as for removed rows: only additions outside a load, with the MEF tab selected,
        /// report a changed state.
        /// </summary>
        private void DgvMef_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!isUpdating
                && base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelMef)
            {
                OnLoadStateString(false);
            }
        }
        #endregion Event - dgvMef (Called by FormStandardManager)

        #region Event - btn Filter

        /// <summary>
        /// Both filter buttons run the same call, zzd(false), so they differ only in which button
        /// becomes selected elsewhere.
        /// </summary>
        private void btnAnyFilter_CheckAction(object sender, EventArgs e)
        {
            zzd(false);
        }

        private void btnStockFilter_CheckAction(object sender, EventArgs e)
        {
            zzd(false);
        }

        #endregion Event - btn Filter

        #region Event - FabjobRowSelectedChanged (Called by FormStandardManager)

        private void SdtFabjobTable_FabjobRowSelectedChanged(object sender, EventArgs e)
        {
            // When the binding source's current item is not a Fabjob_Row, or there is none, the
            // as-cast passes null to SetCurrentFabjob.
            SetCurrentFabjob(base.Form.bsFabJobTable.Current as Fabjob_Row);
        }

        #endregion Event - FabjobRowSelectedChanged (Called by FormStandardManager)

        #region Event - loadfabjobTable (Called by FormStandardManager)

        /// <summary>
        /// Any loading still running on progressMonitorManager is aborted before the flag is raised, so results of an
        /// earlier request do not overlap the new one.
        /// </summary>
        private void SdtFabJobDetTable_BeginLoading(object sender, BeginLoadDataAutoEventArgs e)
        {
            aacn();
            if (progressMonitorManager != null)
            {
                progressMonitorManager.AbordLoading();
            }
            // isUpdating is raised only after the abort, and RefreshControlsEnabled then runs with
            // the flag set.
            isUpdating = true;
            RefreshControlsEnabled();
        }

        private void SdtFabJobDetTable_DataRequired(object sender, LoadingDataAutoEventArgs e)
        {
            // This local mefId hides the field of the same name; it stays -1 when no fabjob is
            // current, otherwise it comes from MEF_ID with -1 passed as the fallback.
            int mefId = -1;
            if (currentFabjob != null)
            {
                mefId = currentFabjob.MEF_ID.ToInt32(-1);
            }
            NormeLin.Plm.Nestdet.Nestdet_Table temp = null;
            DataTable tempDataTable;

            // The active filter button chooses which single argument carries filterElement.ID; -1 marks
            // every other criterion as unused. The profile, customer and status filters also pass
            // the current company.
            if (selectedButton == base.Form.btnAnyFilter)
                temp = Nestdet_Factory.GetAllNestDetForMefId(mefId, -1, -1, -1, -1, -1);
            else if (selectedButton == base.Form.btnProfileFilter)
                temp = Nestdet_Factory.GetAllNestDetForMefId(mefId, filterElement.ID, -1, -1, CurrentCompany.ID, -1);
            else if (selectedButton == base.Form.btnProjectFilter)
                temp = Nestdet_Factory.GetAllNestDetForMefId(mefId, -1, filterElement.ID, -1, -1, -1);
            else if (selectedButton == base.Form.btnCustomerFilter)
                temp = Nestdet_Factory.GetAllNestDetForMefId(mefId, -1, -1, filterElement.ID, CurrentCompany.ID, -1);
            else if (selectedButton == base.Form.btnStatusFilter)
                temp = Nestdet_Factory.GetAllNestDetForMefId(mefId, -1, -1, -1, CurrentCompany.ID, filterElement.ID);

            // The TIME_MEF column is added as a string column if the query did not return it, then
            // blanked in every row.
            tempDataTable = temp.GetDataTable();
            if (!tempDataTable.Columns.Contains(Nestdet_Row.TIME_MEF))
                tempDataTable.Columns.Add(Nestdet_Row.TIME_MEF, typeof(string));

            foreach (SP_DataRow r in tempDataTable.Rows)
            {
                r[Nestdet_Row.TIME_MEF] = "";
                // AcceptChanges after each blanking marks the row unchanged, so writing the empty
                // TIME_MEF value does not count as a pending edit.
                r.AcceptChanges();
            }
            temp.MetaDataManager.MaxCount = 50;
            // The filter text comes from the loading arguments, and CanDeleteCutParts is switched
            // off on every table this handler returns.
            temp.Filter = e.Filter.Value;
            temp.CanDeleteCutParts = false;

            // The table is published to e.DataSource before aacr runs.
            e.DataSource = temp;

            aacr();
        }

        private void SdtFabJobDetTable_DataCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // Mirrors the fabjob completion: the previous detail table leaves SpDatabase and only
            // a Nestdet_Table result is registered, which keeps a single detail table attached.
            if (nestdetTable != null)
            {
                SpDatabase.Remove(nestdetTable);
            }
            nestdetTable = e.DataSource as global::NormeLin.Plm.Nestdet.Nestdet_Table;
            if (nestdetTable != null)
            {
                SpDatabase.Add(nestdetTable);
            }
            isUpdating = false;
            HideEmptyCompositionColumns();
            RefreshControlsEnabled();
            // Unlike the fabjob handler, progress is set only when the new data source really is a
            // Nestdet_Table.
            if (progressMonitorManager != null && nestdetTable != null)
            {
                progressMonitorManager.SetProgress(nestdetTable, false);
            }
            if (focusedControl != null)
            {
                e.ForceGridFocus = false;
                focusedControl.Focus();
            }
            OnLoadStateString(true);
            // The composition selection follows the binding source's current item, and the as-cast
            // gives null when that item is not a Nestdet_Row.
            SetCurrentComposition(base.Form.bsFabDetTable.Current as Nestdet_Row);
            DisplayAdditionnalsInformations(base.Form.dgvComposition, this.form.btnAdditionalsInformations.Checked);
            zyr();
        }

        /// <summary>
        /// Hides each of the two optional composition columns when no data row of dgvComposition
        /// has a non-empty value in it, and shows it otherwise. Each column starts marked empty,
        /// and the first row whose cell text is non-null and non-empty clears the mark; after that
        /// the column is no longer checked. With no data rows, both columns end up hidden.
        /// </summary>
        private void HideEmptyCompositionColumns()
        {
            Dictionary<string, bool> columnIsEmpty = new Dictionary<string, bool>() { { "OPTIONAL_COLUMN_1", true }, { "OPTIONAL_COLUMN_2", true } };
            foreach (DataGridViewRow row in base.Form.dgvComposition.Rows)
            {
                // The grid's placeholder row for new entries is skipped so its blank cells do not
                // count.
                if (row.IsNewRow)
                    continue;
                // The keys are copied with ToList so the loop can write into columnIsEmpty while
                // it iterates over them.
                foreach (string columnName in columnIsEmpty.Keys.ToList())
                {
                    if (columnIsEmpty[columnName] && row.Cells[columnName] != null)
                    {
                        object value = row.Cells[columnName].Value;
                        if (value != null && !string.IsNullOrEmpty(value.ToString()))
                        {
                            columnIsEmpty[columnName] = false;
                        }
                    }
                }
            }
            foreach (KeyValuePair<string, bool> pair in columnIsEmpty)
            {
                // A column missing from the grid is skipped instead of being looked up.
                if (base.Form.dgvComposition.Columns.Contains(pair.Key))
                {
                    base.Form.dgvComposition.Columns[pair.Key].Visible = !pair.Value;
                }
            }
        }

        #endregion Event - loadfabjobTable (Called by FormStandardManager)

        #region Event - dgvComposition (Called by FormStandardManager)

        private void DgvComposition_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Both a cell double-click and a plain double-click on the composition grid open the
            // part manager.
            OpenPartManager();
        }

        private void DgvComposition_DoubleClick(object sender, EventArgs e)
        {
            OpenPartManager();
        }

        private void DgvComposition_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Same rule as the MEF grid, applied to the composition tab.
            if (!isUpdating
                && base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelComposition)
            {
                OnLoadStateString(false);
            }
        }

        private void DgvComposition_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!isUpdating
                && base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelComposition)
            {
                OnLoadStateString(false);
            }
        }
        #endregion Event - dgvComposition (Called by FormStandardManager)

        private void OnReloadRequested(object sender, EventArgs e)
        {
            // A reload request re-runs level navigation with false and a null argument.
            SelectLevelNav(false, null);
        }

        private void SpDatabase_SaveError(object sender, NormeLinBaseSaveErrorEventArgs e)
        {
            // Canceled operations raise no message; any other save exception is shown through
            // threading.InvokeMethod rather than directly from this handler.
            if (!(e.Exception is OperationCanceledException))
            {
                threading.InvokeMethod(new MethodInvoker(() => MessageBox.Show(e.Exception)));
            }
        }

        #endregion Event
    }
}
