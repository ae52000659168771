/*
 * Handles the subcontracting manager's form events: assigning a supplier to selected parts,
 * re-pointing the supplier-name column after an edit, and loading and selecting rows of the filter
 * grid. Supplier assignment collects the tooling ids of the selected rows and shows a
 * subcontractor picker. It then gathers the affected sub-items and sets SUP_ID only where
 * subcontractorTable pairs that supplier with the part's tooling. The filter handlers share
 * mSelectedElement, mRowFilterId and the cached mProjectFilter and mFabjobFilter tables: the
 * begin-load handler clears the caches, the loading handler supplies the filtered table, and the
 * completed handler refills the cache for the current filter type and may lock the filter on one
 * row. SubcontractingFilter picks which key column (COM_ID, MEF_ID or MAR_ID) identifies a filter
 * row in Form.bsFilter.
 */
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Subcontracting;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Base.Supplier;
using NormeLin.Base.Supplier_Tool;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Analysis.FabjobFilter;
using NormeLin.Plm.Analysis.ProjectFilter;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Subcontracting;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Subcontracting
{
    public partial class FormSubContractingManager : FormStandardManager<FormSubContracting>
    {
        //
        // Dealing with events
        //
        private void form_AttributionSupplier(object sender, EventArgs e)
        {
            // nbSubAssigned counts parts whose SUP_ID is set below. supId stays 0 unless rows are
            // selected after the dialog returns OK, and in that case partList stays null, so no
            // assignment loop runs.
            int nbSubAssigned = 0;
            int supId = 0;
            List<SubcontractingPart_SubItem> partList = null;

            FormSelectSubcontractorManager f = new FormSelectSubcontractorManager(_cpyId);
            try
            {
                // The distinct tooling ids of the selected rows are handed to the picker. A TOL_ID
                // that is missing or does not convert reads as -1 and is left out by the > 0 test,
                // as is 0.
                HashSet<int> toIds = new HashSet<int>();
                foreach (DataGridViewRow dgv in Form.dgvSubcontracting.SelectedRow)
                {
                    int toId = ObjectExtensions.ToInt32(((SubcontractingPart_Row)dgv.DataBoundItem).TOL_ID, -1);
                    if (toId > 0)
                    {
                        toIds.Add(toId);
                    }
                }
                f.SelectedToolingIds = toIds;
                f.SetMessage(Traduction.TradWord("Selection d'un sous-traitant"));
                // Nothing is assigned unless the picker closes with OK; any other result falls
                // through to the finally block.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    f.Load();
                    f.SetTitle("");
                    partList = null;
                    // There are two passes over the selection: the first rewrites Expand on every
                    // selected parent item before the second reads any ChildRows.
                    if (Form.dgvSubcontracting.SelectedRow.Count > 0)
                    {
                        partList = new List<SubcontractingPart_SubItem>();
                        supId = ObjectExtensions.ToInt32(f.SupplierId, -1);
                        foreach (DataGridViewRow row in Form.dgvSubcontracting.SelectedRow)
                        {
                            if (row.DataBoundItem != null)
                            {
                                if (row.DataBoundItem is SubcontractingPart_Item)
                                {
                                    SubcontractingPart_Item subcontractingPart_Item = row.DataBoundItem as SubcontractingPart_Item;
                                    if (subcontractingPart_Item != null)
                                    {
                                        // A parent item whose Expand reads as 0 through ToInt32 is
                                        // marked "-"; items with a non-zero Expand keep their
                                        // value.
                                        if (ObjectExtensions.ToInt32(subcontractingPart_Item.Expand, 0) == 0)
                                        {
                                            subcontractingPart_Item.Expand = "-";
                                        }
                                    }
                                }
                            }
                        }

                        foreach (DataGridViewRow row in Form.dgvSubcontracting.SelectedRow)
                        {
                            if (row.DataBoundItem != null)
                            {
                                if (row.DataBoundItem is SubcontractingPart_Item)
                                {
                                    SubcontractingPart_Item subcontractingPart_Item = row.DataBoundItem as SubcontractingPart_Item;
                                    if (subcontractingPart_Item != null)
                                    {
                                        // A selected parent contributes all of its ChildRows,
                                        // added without a duplicate check.
                                        partList.AddRange(subcontractingPart_Item.ChildRows);
                                    }
                                }
                                else if (row.DataBoundItem is SubcontractingPart_SubItem)
                                {
                                    SubcontractingPart_SubItem subcontractingPartSubItem = row.DataBoundItem as SubcontractingPart_SubItem;
                                    if (subcontractingPartSubItem != null)
                                    {
                                        // A directly selected sub-item is added only if the ==
                                        // comparison does not find it already in partList, for
                                        // example when it came in through an earlier parent's
                                        // ChildRows.
                                        if (!partList.Exists(s => s == subcontractingPartSubItem))
                                        {
                                            partList.Add(subcontractingPartSubItem);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (partList != null && partList.Count > 0)
                    {
                        foreach (SubcontractingPart_SubItem item in partList)
                        {
                            // A missing or unconvertible TOL_ID reads as 0 here, so the lookup is
                            // done with tooling 0.
                            var todId = ObjectExtensions.ToInt32(item.TOL_ID, 0);
                            // The subcontractor/tooling list is loaded on first need and cached in
                            // subcontractorTable, then reused for every later assignment.
                            if (subcontractorTable == null)
                            {
                                subcontractorTable = Supplier_Factory.GetSubcontractorsWithTooling(_cpyId);
                            }
                            // A part takes the chosen supplier only when subcontractorTable holds the (supplier,
                            // tooling) pair. Parts whose tooling that supplier lacks keep their
                            // current SUP_ID. supId is -1 when the dialog gives no supplier, so no
                            // pair matches then.
                            if (supId != 0 && subcontractorTable?.Count > 0 && subcontractorTable.FindPrimaryKey(supId, todId) != null)
                            {
                                // For example, with supplier 7 chosen, a part on tooling 12 takes
                                // SUP_ID 7 only if the table has the key (7, 12), and
                                // nbSubAssigned then counts it.
                                item.SUP_ID = supId;
                                nbSubAssigned++;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on every path, including a cancelled dialog or an exception while
                // collecting parts.
                f?.Dispose();
            }
        }
        private void form_EndEdit(object sender, EventArgs e)
        {
            // tol_Id stays -1 when the current row is not bound to a SubcontractingPart_Row, and
            // becomes 0 when its TOL_ID does not convert.
            int tol_Id = -1;
            if (Form.dgvSubcontracting.CurrentRow.DataBoundItem != null &&
                Form.dgvSubcontracting.CurrentRow.DataBoundItem is SubcontractingPart_Row subRow)
            {
                tol_Id = ObjectExtensions.ToInt32(subRow.TOL_ID, 0);
            }

            // The supplier-name column is re-pointed at the command built for this tooling. After
            // editing a row on tooling 12, its lookup uses GetCommandByTolId(12, true), with the
            // query text cleared and query mode switched on in the same step.
            BuildSubcontractingColumns.dgcSubcontractingSupName.Command = Supplier_Tool_Factory.GetCommandByTolId(tol_Id, true);
            BuildSubcontractingColumns.dgcSubcontractingSupName.Requete = string.Empty;
            BuildSubcontractingColumns.dgcSubcontractingSupName.ModeRequete = true;
        }

        #region GroupTab
        /// <summary>
        /// Changing the grouping and changing the affected filter both rebuild the group tab
        /// through the same RefreshGroupTab call.
        /// </summary>
        private void form_SubcontractingGroupingChanged(object sender, EventArgs e)
        {
            RefreshGroupTab();
        }
        private void form_AffectedFilterChanged(object sender, EventArgs e)
        {
            RefreshGroupTab();
        }
        #endregion
        #region Filter
        private void form_CurrentFilterChanged(object sender, EventArgs e)
        {
            // A read-only filter clears the displayed level but leaves mSelectedElement unchanged. Otherwise, a
            // missing row or a FilterId of -1 resets mSelectedElement to ("", -1).
            if (!IsFilterReadOnly())
            {
                int filterId = -1;
                if (Form.bsFilter.Current is IFilterRow currentFilter)
                {
                    filterId = currentFilter.FilterId;
                    if (filterId != -1)
                    {
                        Form.btnLevelFilter.SelectedElement = currentFilter.DisplayName;
                        // selectedFilterNames is replaced with a one-name list, dropping any names
                        // it held before.
                        selectedFilterNames = new List<string>() { currentFilter.DisplayName };
                        mSelectedElement.Set(currentFilter.DisplayName, filterId);
                    }
                    else
                    {
                        mSelectedElement.Set("", -1);
                        Form.btnLevelFilter.SelectedElement = string.Empty;
                    }
                }
                else
                {
                    mSelectedElement.Set("", -1);
                    Form.btnLevelFilter.SelectedElement = string.Empty;
                }
            }
            else
            {
                Form.btnLevelFilter.SelectedElement = string.Empty;
            }
            // SetGroupByPart runs on every branch, read-only or not.
            SetGroupByPart();
        }
        /// <summary>
        /// Moves the filter binding source to the row whose key column equals Id and returns true
        /// only when that row is found. For example, under the Project filter an Id of 42 searches
        /// COM_ID for 42. If none matches, or Id is 0 or negative, the position falls back to the
        /// first row and the result is false. With no binding source (filter None) or an empty one,
        /// the position is untouched and false is returned.
        /// </summary>
        private bool SetCurrentFilterRow(int Id)
        {
            int newPositionFilter = -1;
            string sortValue = "";
            var bs = GetBindingSource(ref sortValue);
            if (bs != null && bs.Count > 0)
            {
                if (Id > 0)
                {
                    try
                    {
                        // Any exception from Find is swallowed and leaves the result at -1, which
                        // then selects the first row.
                        newPositionFilter = bs.Find(sortValue, Id);
                    }
                    catch (Exception)
                    {

                    }
                }
                if (newPositionFilter != -1)
                {
                    bs.Position = newPositionFilter;
                }
                else if (bs.Count > 0)
                {
                    bs.Position = 0;
                }
            }
            return newPositionFilter >= 0;
        }
        /// <summary>
        /// Returns the binding source to search and, through sortValue, the name of its key column.
        /// Every filter type other than None shares Form.bsFilter and differs only in that column.
        /// None returns null and sets sortValue to null; a value not listed returns null and leaves
        /// sortValue unchanged.
        /// </summary>
        private BindingSource GetBindingSource(ref string sortValue)
        {
            switch (SubcontractingFilter)
            {
                case SubcontractingFilter.None:
                    sortValue = null;
                    return null;
                case SubcontractingFilter.Project:
                    sortValue = "COM_ID";
                    return Form.bsFilter;
                case SubcontractingFilter.Fabjob:
                    sortValue = "MEF_ID";
                    return Form.bsFilter;
                case SubcontractingFilter.MARMAT:
                    sortValue = "MAR_ID";
                    return Form.bsFilter;
            }

            return null;
        }

        void form_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Before a new load the grouping goes back to None and both cached filter tables are
            // dropped, so SetGroupTab sees no table from the previous filter until the load
            // completes.
            Form.subcontractingGroupingSelector.Value = SubcontractingGrouping.None;
            mFabjobFilter = null;
            mProjectFilter = null;
            SetGroupTab();
        }
        void form_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The filter text from the event is applied to the table before it becomes the data
            // source; when GetTableByFilter returns null, null is handed on as the data source.
            SOLVEVAN_Table dt = GetTableByFilter();
            if (dt != null)
            {
                dt.Filter = e.Filter.Value;
            }

            e.DataSource = dt;
        }
        void form_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            bool isMultiselect = false;
            // On error the message is shown, multi-select stays off and neither cached table is
            // refreshed; the rest of the handler still runs.
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                isMultiselect = true;
                var filter = SubcontractingFilter;
                if (filter == SubcontractingFilter.Project)
                {
                    // Each table is cached only for its own filter type. Any other filter leaves
                    // mProjectFilter and mFabjobFilter as they were.
                    mProjectFilter = e.DataSource as ProjectFilter_Table;
                }
                else if (filter == SubcontractingFilter.Fabjob)
                {
                    mFabjobFilter = e.DataSource as FabjobFilter_Table;
                }
            }

            Form.dgvFilter.MultiSelect = isMultiselect;
            if (Form.bsFilter.DataSource != null)
            {
                Form.bsFilter.ResetCurrentItem();
                // An empty result clears mSelectedElement, so no filter id from the previous data stays active.
                if (Form.bsFilter.Count <= 0)
                {
                    mSelectedElement.Set("", -1);
                }
            }
            // When mRowFilterId holds an id, the matching filter row is selected and the filter is then
            // locked: the selector becomes read-only and the level button is disabled. The loop
            // stops at the first match.
            if (mRowFilterId > 0)
            {
                foreach (DataGridViewRow row in Form.dgvFilter.Rows)
                {
                    // filterId stays 0 under any filter other than Fabjob or Project, so with
                    // mRowFilterId above 0 no row matches there. For example, under Fabjob with
                    // mRowFilterId 15, the row whose MEF_ID converts to 15 is selected and the
                    // subcontracting tab is shown.
                    int filterId = 0;
                    if (SubcontractingFilter == SubcontractingFilter.Fabjob)
                    {
                        filterId = ObjectExtensions.ToInt32(((FabjobFilter_Row)row.DataBoundItem).MEF_ID, 0);
                    }
                    else if (SubcontractingFilter == SubcontractingFilter.Project)
                    {
                        filterId = ObjectExtensions.ToInt32(((Project_Row)row.DataBoundItem).COM_ID, 0);
                    }
                    if (filterId == mRowFilterId)
                    {
                        Form.dgvFilter.ClearSelection();
                        row.Selected = true;
                        Form.bsFilter.Position = row.Index;
                        Form.spTabStrip1.SelectedTab = Form.btnLevelSubContracting;
                        Form.subcontractingFilterSelector.ReadOnly = true;
                        Form.btnLevelFilter.Enabled = false;
                        break;
                    }
                }
            }

            // Column visibility, the group tab and part grouping are refreshed after every load,
            // including a failed one.
            BuildSubcontractingColumns.ShowHideColumns(SubcontractingFilter);
            SetGroupTab();
            SetGroupByPart();
        }
        #endregion
    }
}
