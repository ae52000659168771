/*
 * Manages the subcontracting grid's data cycle: a late-loading manager fetches a filtered
 * subcontracting table, the completion handler binds it, restores the selection and column order,
 * and listens for edits through ListChanged. A second late-loading pass gathers the processing ids
 * of every child row and fetches matching carriage data, setting hasCarriageData. Cell formatting
 * summarises tooling names on collapsed parent rows, and the filter selector opens the shipping
 * manager for the selected fabjob or project. Save, cancel and close overrides snapshot pending
 * changes, run CancelTablesProxy and persist grid layout, each after the base step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Subcontracting;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Subcontracting;
using NormeLin.Plm.Ship.Carriage;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship;

namespace Jalvavel.Forms.Plm.Subcontracting
{
    public partial class FormSubContractingManager : FormStandardManager<FormSubContracting>
    {
        private void DgvSubcontractingOnCellFormatting(object a, System.Windows.Forms.DataGridViewCellFormattingEventArgs b)
        {
            // Only grouped views have parent rows to summarise, so with no grouping, or for header
            // cells (index -1), the bound value is shown unchanged.
            if (b.RowIndex >= 0 && b.ColumnIndex >= 0 && SubcontractingGrouping != SubcontractingGrouping.None)
            {
                DataGridViewColumn column = Form.dgvSubcontracting.Columns[b.ColumnIndex];
                
                if (column.Name == nameof(SubcontractingPart_SubItem.TOL_NAM) ||
                    column.DataPropertyName == nameof(SubcontractingPart_SubItem.TOL_NAM))
                {
                    // Only a collapsed parent (Expand 0) gets the summary; the if has no braces,
                    // so its body is just the assignment below. Children's TOL_NAM values are
                    // split on commas, trimmed, stripped of empties and de-duplicated in
                    // first-seen order, with null or DBNull read as empty. Example: children "A,
                    // B" and "B,C" give A, B, B, C, which becomes "A,B,C".
                    if (Form.dgvSubcontracting.Rows[b.RowIndex].DataBoundItem is SubcontractingPart_Item item &&
                        item.Expand.ToInt32(0) == 0)

                        b.Value = string.Join("," ,item.ChildRows
                            .SelectMany(childRow => (childRow.TOL_NAM == null || childRow.TOL_NAM == DBNull.Value ? string.Empty : childRow.TOL_NAM.ToString())
                            .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)).Select(toolingName => toolingName.Trim()).Where(toolingName => !string.IsNullOrEmpty(toolingName)).Distinct().ToArray());
                }
            }
        }
        
        private void LateLoadingManager_BeginLoadAuto(object a, BeginLoadDataAutoEventArgs b)
        {
            hasCarriageData = false;
            // The handler is detached from the table about to be replaced so its edits no longer
            // reach Proxy_ListChanged; the completion handler attaches it to the new table.
            if (mSubcontractingPartTable != null)
            {
                mSubcontractingPartTable.ListChanged -= Proxy_ListChanged;
            }

            Load();
        }
        private void LateLoadingManager_LoadingAuto(object a, LoadingDataAutoEventArgs b)
        {
            // The fetched table is handed back through DataSource, and the completion handler
            // reads it from there.
            SubcontractingPart_Table subcontractingTable = GetSubcontractingPartByFilter();
            
            b.DataSource = subcontractingTable;
        }
        
        private void LateLoadingManager_LoadAutoCompleted(object a, LoadDataAutoCompletedEventArgs b)
        {
            if (b.Error != null)
            {
                // On error the table field and its ListChanged subscription are left as they are,
                // but the handler was already detached in BeginLoad.
                ElnoRa.Data.MessageBox.Show(b.Error);
            }
            else
            {
                mSubcontractingPartTable = b.DataSource as SubcontractingPart_Table;
                if (mSubcontractingPartTable != null) mSubcontractingPartTable.ListChanged += Proxy_ListChanged;
            }

            // Restores a selection by matching the column named by mEtaSelectedElement.Name
            // against its ID: a matching parent row is expanded and deselected, and a matching
            // child row is selected.
            if (mEtaSelectedElement != null && mEtaSelectedElement.Name != "" && mEtaSelectedElement.ID > 0)
            {
                foreach (DataGridViewRow r in Form.dgvSubcontracting.Rows)
                {
                    if (r.DataBoundItem is SubcontractingPart_Row row && row[mEtaSelectedElement.Name].ToInt32(0) == mEtaSelectedElement.ID)
                    {
                        if (row is SubcontractingPart_Item subContractingItem)
                        {
                            subContractingItem.Expand = 1;
                            r.Selected = false;
                        }
                        if (row is SubcontractingPart_SubItem)
                        {
                            r.Selected = true;
                        }
                    }
                }
            }
            // Guarded on mLateLoadingManager so a second load is only started when mLateLoadingManager has not been set.
            if (mLateLoadingManager == null) Load();

            // Column display order is rebuilt only once per raised mFirstLoading, after data is bound, then
            // cleared so later reloads keep the user's order.
            if (mFirstLoading)
            {
                // The flag is cleared before the display-index steps. These run in order: update
                // the non-frozen indexes, restore the saved ones, then apply the layout for the
                // current grouping.
                mFirstLoading = false;
                BuildSubcontractingColumns.UpdateNoFrozenSubContractingDisplayIndex();
                BuildSubcontractingColumns.RestoreSubContractingDisplayIndex();
                BuildSubcontractingColumns.ApplySubContractingDisplayIndex(SubcontractingGrouping);
            }
            
            // This runs last so it sees the Expand values set by the selection restore above.
            UpdateSubContractingRowsVisibility();
        }
        
        private void Proxy_ListChanged(object a, ListChangedEventArgs b)
        {
            // Only a change to CLA_NAM on a child row triggers work. Aggregates are refreshed for
            // mSelectedElement.ID rather than for the edited row, and then the edited child's
            // indicators are refreshed.
            if (ListChangedType.ItemChanged == b.ListChangedType)
            {
                if (b.PropertyDescriptor != null)
                {
                    if (a != null)
                    {
                        if (b.PropertyDescriptor.Name == nameof(SubcontractingPart_SubItem.CLA_NAM))
                        {
                            if (mSubcontractingPartTable[b.NewIndex] is SubcontractingPart_SubItem item)
                            {
                                RefreshRowAgregates(mSelectedElement.ID);
                                RefreshChildIndicatorsOnSave(item);
                            }
                        }
                    }
                }
            }
        }
        
        private void subcontractingFilterSelector_ValueChanged(object a, EventArgs b)
        {
            // Nothing happens unless ForceUserToSave returns true.
            if (ForceUserToSave())
            {
                int[] values = null;

                // The ids come from the rows selected in dgvFilter: MEF_ID for a fabjob filter,
                // COM_ID for a project filter. Any other filter value leaves values null, so
                // nothing is opened and no warning is shown.
                if (Form.subcontractingFilterSelector.Value == SubcontractingFilter.Fabjob)
                {
                    values = Form.dgvFilter.SelectedRow.OfType<DataGridViewRow>()
                        .Select(dgvr => ((Fabjob_Row)dgvr.DataBoundItem).MEF_ID.ToInt32(0)).ToArray();
                }
                else if (Form.subcontractingFilterSelector.Value == SubcontractingFilter.Project)
                {
                    values = Form.dgvFilter.SelectedRow.OfType<DataGridViewRow>()
                        .Select(dgvr => ((Project_Row)dgvr.DataBoundItem).COM_ID.ToInt32(0)).ToArray();
                }

                if (values != null)
                {
                    if (values.Count() > 0)
                    {
                        // Only the first selected id is passed to the shipping manager, together
                        // with the filter kind.
                        shippingForm = SendRibbonDroitManager(new Function()
                        {
                            // The main shipping screen, found by its full name (it is not in this build yet).
                            TypeFunction = Type.GetType("Jalvavel.Forms.Plm.Ship.FormMainShippingManager"),
                            bModification = true,
                            Parameter = new object[]
                            {
                                Form.subcontractingFilterSelector.Value,
                                values[0]
                            }
                        });

                        if (shippingForm != null)
                        {
                            // NormalizeFilterMenu runs when the shipping form is disposed.
                            shippingForm.SpDisposing += NormalizeFilterMenu;
                        }
                    }
                    else
                    {
                        // With no row selected, the warning text depends on the filter kind.
                        string caption = Traduction.TradWord("");
                        string message = "";
                        if (Form.subcontractingFilterSelector.Value == SubcontractingFilter.Fabjob)
                        {
                            message = Traduction.TradWord("Sélectionnez la ligne d'un Ordre de Fabrication");
                        }
                        if (Form.subcontractingFilterSelector.Value == SubcontractingFilter.Project)
                        {
                            message = Traduction.TradWord("Sélectionnez la ligne d'un Devis");
                        }
                        ElnoRa.MessageBox.Show(message, caption, SP_Message_Image.Warning);
                    }
                }
            }
        }
        
        private void NormalizeFilterMenu(object a, EventArgs b)
        {
            // Unsubscribing first keeps the handler from running again for the same shipping form.
            // It then re-enables the selector and its first sub-item.
            shippingForm.SpDisposing -= NormalizeFilterMenu;

            (Form.subcontractingFilterSelector).Enabled = true;
            (Form.subcontractingFilterSelector).SubItems[0].Enabled = true;
        }        
        
        private void lateLoadingManager_LateLoadingDataRequired(LateLoadingDataRequiredEventArgs a, DataView b)
        {
            // The same carriage view is registered under six keys, so each consumer looking up one
            // of these names gets the same data.
            a.Data.Add("CarriageData", b);
            a.Data.Add("CarriageData1", b);
            a.Data.Add("CarriageData2", b);
            a.Data.Add("CarriageData3", b);
            a.Data.Add("CarriageData4", b);
            a.Data.Add("CarriageData5", b);
        }

        private void LateLoadingManager_LateLoadingDataRequright (object a, LateLoadingDataRequiredEventArgs e)
        {
            List<int> processingIds = new List<int>();

            // Only parent items are walked, so child rows are reached through their parent's
            // ChildRows. Each converted PCS_ID is kept once, in first-seen order; for example,
            // children with 5, 7 and 5 give [5, 7].
            foreach (SubcontractingPart_Row item in (e.Table as SubcontractingPart_Table))
            {
                if (item is SubcontractingPart_Item subcontractingItem)
                {
                    foreach (SubcontractingPart_SubItem subcontractingSubItem in subcontractingItem.ChildRows)
                    {
                        if (processingIds.IndexOf(subcontractingSubItem.PCS_ID.ToInt32(0)) < 0)
                        {
                            processingIds.Add(subcontractingSubItem.PCS_ID.ToInt32(0));
                        }
                    }
                }
            }

            // No query is made when there are no child rows, leaving hasCarriageData false and no carriage
            // data added.
            if (processingIds.Count > 0)
            {
                // The query runs on the late-loading manager's connection, which is cast to
                // ConnectionMsSql.
                DataView carriageData = Carriage_Factory.GetInformationsShipSubContracting(processingIds, (ConnectionMsSql)e.Connection);
                // hasCarriageData records whether any carriage rows came back.
                this.hasCarriageData = carriageData != null && carriageData.Count > 0;
                
                lateLoadingManager_LateLoadingDataRequired(e, carriageData);
            }        
        }
        
        private void LateLoadingManager_LateDataLoadRequright(object a, LateLoadingDataRequiredEventArgs b)
        {
            // A late-data request only triggers a full reload.
            Load();
        }        

        protected override void BeforeClose()
        {
            base.BeforeClose();

            // After base closing, the grid layout and the frozen-column set are saved so the next
            // opening can restore them.
            SaveSubcontractingGridInfos();
            SaveFrozenGridCollection();
        }
        
        protected override void BeforeCancel()
        {
            base.BeforeCancel();

            // The pending-changes state is captured before Cancel runs, so Cancel acts on the
            // state from before base.Cancel rather than reading PendingChanges afterwards.
            if (mProcessingTable != null && mProcessingTable.PendingChanges)
            {
                hadPendingChanges = true;
            }
            else hadPendingChanges = false;
        }
        
        protected override void Cancel()
        {
            base.Cancel();
            
            // The table proxies are cancelled only if the processing table had pending changes
            // when cancelling began.
            if(hadPendingChanges) CancelTablesProxy();
        }
        
        protected override void AfterSave()
        {
            base.AfterSave();

            if (mProcessingTable != null)
            {
                // The proxies are cancelled only when the save left no pending changes on the
                // processing table.
                if (!mProcessingTable.PendingChanges)
                {
                    CancelTablesProxy();
                }
            }
        }
        
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeSave(e);

            if (mProcessingTable != null)
            {
                // When there are pending processing changes, the grid's wait animation is turned
                // on and supplier ids are updated before the save goes ahead; the CancelEventArgs
                // is not changed here.
                if(mProcessingTable.PendingChanges)
                {
                    Form.dgvSubcontracting.EnableWaitAnim = true;
                    UpdateSuppIdWithSubcontracting();
                }
            }
        }
    }
}
