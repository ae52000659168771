/*
 * Handles the context menu and toolbar actions of the workload scheduling screen for the
 * production item last clicked in the day view. Opening the menu decides which quantity options
 * appear, using a maximum quantity read from the material, family product or gantt table chosen by
 * processing type. The quantity and partial dialogs write back into the item's resource args and
 * then share one save-and-refresh routine that persists scheduling, updates partial rows and
 * redraws the grid. Moving an item to another work center rewrites SCH_ORD and WS_ID on its
 * scheduling rows, and the filter buttons first require pending edits to be saved.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Forms.Plm.WorkloadScheduling.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public sealed partial class FormWorkloadSchedulingManager : FormStandardManager<FormWorkloadScheduling>
    {
        /// <summary>
        /// Both buttons start hidden so options from an earlier opening never linger, and the menu
        /// is cancelled outright when no item was clicked.
        /// </summary>
        void cmMenu_Opening(object sender, PopupOpenEventArgs e)
        {
            Form.btnQuantity.Visible = false;
            Form.btnPartial.Visible = false;
            if (Form.workloadSchedulingDay.LastProductionItemClicked == null)
            {
                e.Cancel = true;
                return;
            }
            ProductionItem productionItem = Form.workloadSchedulingDay.LastProductionItemClicked;
            double maxProcessingQuantity = GetMaxProcessingQuantity(productionItem);
            // The whole-quantity option appears only when the item has no fractional quantity and
            // more than one unit could be scheduled; for example, a maximum of 3.5 shows it and a
            // maximum of 1 does not.
            if (productionItem.ResourceArgs.AnyPartialQty != true && maxProcessingQuantity > 1)
                Form.btnQuantity.Visible = true;
            // Finds the scheduling row of the clicked item's resource, which the checks below
            // read.
            var processing = _schedulingTbl.Select().FirstOrDefault(q => Equals(q.WS_ID, Form.workloadSchedulingDay.LastProductionItemClicked.ResourceArgs.WorkloadSchedulingResource.Id));
            // A scheduled quantity under one, with a missing value read as 0, marks the item as
            // already partial, so the partial option is shown without checking sibling rows.
            if (processing.SCH_QTY.ToDouble(0) < 1)
            {
                Form.btnPartial.Visible = true; return;
            }
            // Otherwise the partial option appears only when no other non-suspended row with the
            // same PR_ID, PR_TASK_ID, PROC_ID and PR_WORKLOAD sits on a different WS_ID.
            if (!_schedulingTbl.Select().Any(q => Equals(q.PR_ID, processing.PR_ID) && Equals(q.PR_TASK_ID, processing.PR_TASK_ID) && Equals(q.PROC_ID, processing.PROC_ID) && Equals(q.PR_WORKLOAD, processing.PR_WORKLOAD) && !Equals(q.WS_ID, processing.WS_ID) &&
            (Scheduling_Table.ProcessingStatus)(int)q.STATUS != Scheduling_Table.ProcessingStatus.Suspended))
                Form.btnPartial.Visible = true;
        }

        void cm_Quantity_Click(object sender, EventArgs e)
        {
            if (Form.workloadSchedulingDay.LastProductionItemClicked is not ProductionItem productionItem)
                return;
            // Only items holding at least one unit get the integer dialog.
            if (productionItem.ResourceArgs.ProcessingQty >= 1)
            {
                // The maximum and the current quantity are cast to int for the dialog, so a
                // maximum of 4.75 lets the user pick at most 4.
                var maxQuantity = GetMaxProcessingQuantity(productionItem);
                using FormSetQuantity form = new(productionItem.ResourceArgs.ProcessingName, (int)maxQuantity, (int)productionItem.ResourceArgs.ProcessingQty)
                {
                    LblType = productionItem.ResourceArgs.ProcessingType.GetDescription()
                };
                // Opens the dialog at the cursor, next to the clicked item.
                form.Location = Cursor.Position;
                if (form.ShowDialog() != DialogResult.Cancel)
                {
                    // The old quantity is kept before overwriting because the split check in
                    // cm_ChangeQty_Click reads ProcessingQtyBeforeChange.
                    productionItem.ProcessingQtyBeforeChange = productionItem.ResourceArgs.ProcessingQty;
                    productionItem.ResourceArgs.ProcessingQty = form.Quantity;
                    SaveChangeAndUpdateProdItems(productionItem);
                }
            }
        }

        /// <summary>
        /// Returns how much can still be scheduled on this item: the source row's remaining
        /// quantity plus what the item already holds. If the table does not return exactly one row
        /// for the processing Id, the result is the item's current ResourceArgs.ProcessingQty.
        /// </summary>
        double GetMaxProcessingQuantity(ProductionItem LastProductionItemClicked)
        {
            SP_DataTable productionTable = null;
            //Precisa checar o tipo, e dps trazer a quantidade Pedida
            switch (LastProductionItemClicked.ProcessingType)
            {
                // Each processing type reads its quantities from a different table.
                case WorkloadSchedulingDay.ProcessingTypeSchedule.Part:
                    productionTable = _materialTbl;
                    break;
                case WorkloadSchedulingDay.ProcessingTypeSchedule.Bar:
                    productionTable = _famillyProductTbl;
                    break;
                case WorkloadSchedulingDay.ProcessingTypeSchedule.Bundle:
                    productionTable = _ganttDataTbl;
                    break;
            }

            IEnumerable<DataRow> processingSearched = productionTable.Select($"Id = {LastProductionItemClicked.ResourceArgs.ProcessingId}")?.ToList();
            double maxQty = LastProductionItemClicked.ResourceArgs.ProcessingQty;

            if (processingSearched != null && processingSearched.Count() == 1)
            {
                var processingToChange = processingSearched.ElementAt(0);
                // The remaining quantity is the column named by Name minus DeliveredNms, rounded
                // to 2 places; for example, 10 minus 6.5 gives 3.5.
                maxQty = Math.Round(processingToChange[$"{Name}"].ToDouble(0) - processingToChange["DeliveredNms"].ToDouble(0), 2);
                // The item's own ProcessingQty is added back, so an item holding 2 in the example
                // above raises the maximum to 5.5.
                maxQty += LastProductionItemClicked.ProcessingQty;
            }

            return Math.Round(maxQty, 2);
        }

        void cm_ChangeQty_Click(object sender, System.EventArgs e)
        {
            if (Form.workloadSchedulingDay.LastProductionItemClicked is ProductionItem productionItem)
            {
                var maxQuantity = GetMaxProcessingQuantity(productionItem);
                // Load is called before ShowDialog, and the dialog is bounded by the computed
                // maximum.
                using (FormPartialSchedulingManager manager = new(productionItem, maxQuantity))
                {
                    manager.Load();
                    if (manager.ShowDialog() == DialogResult.OK)
                    {
                        // A quantity above one that started above one and is now fractional gets
                        // split: the whole part stays on this item and the fraction becomes a
                        // separate partial item. For example, 3.25 leaves 3 here and creates a
                        // partial item of 0.25.
                        if (productionItem.ProcessingQtyBeforeChange > 1 && productionItem.ResourceArgs.ProcessingQty % 1 != 0 && productionItem.ResourceArgs.ProcessingQty > 1)
                        {
                            double qty = productionItem.ResourceArgs.ProcessingQty;
                            double decimalPartValue = Math.Round(qty - Math.Truncate(qty), 2);
                            productionItem.ResourceArgs.ProcessingQty = Math.Truncate(qty);
                            WorkloadSchedulingResourceArgs args = productionItem.ResourceArgs.CloneWithNewQty(decimalPartValue);
                            // The truncated item is saved before the partial item is created from
                            // the cloned args.
                            SaveChangeAndUpdateProdItems(productionItem);
                            Form.workloadSchedulingDay.CreatePartialProductionItem(productionItem.ResourceArgs.WorkloadSchedulingResource, args);
                        }
                        else
                            SaveChangeAndUpdateProdItems(productionItem);
                    }
                }
            }
        }

        /// <summary>
        /// This is the shared save path after any quantity change. It flags fractional quantities,
        /// refreshes the item's icon, text, grid row and HTML, saves scheduling and partial rows,
        /// then redraws the resource slots and the day grid from the toolbar's start date.
        /// </summary>
        private void SaveChangeAndUpdateProdItems(ProductionItem productionItem)
        {
            // For example, 2.5 sets AnyPartialQty to true, which later hides the whole-quantity
            // menu option.
            productionItem.ResourceArgs.AnyPartialQty = productionItem.ResourceArgs.ProcessingQty % 1 != 0;
            productionItem.RefreshIcon();
            productionItem.Text = productionItem.ResourceArgs.ProductionItemText;
            UpdateEntityGridRow(productionItem, false);
            List<ProductionItem> productionItems = new();
            productionItems.Add(productionItem);
            UpdateProductioEntitiesHtml(productionItems);
            SaveProcessingScheduling();
            UpdatePartialScheduling(productionItem);
            productionItem.ResourceArgs.WorkloadSchedulingResource.UpdateSlotItems();
            Form.workloadSchedulingDay.UpdateGridContent(null, Form.periodToolBar1.StartDate);
        }

        void cm_Move_FinishedProdutionItem(object sender, System.EventArgs e)
        {
            MoveFinishedProductionItem();
        }

        /// <summary>
        /// Runs when a production item is dropped on a work center: it rebinds the item to the
        /// resource with that id, then rewrites the order and work center of the matching
        /// scheduling rows.
        /// </summary>
        void Schedule_UpdateValue(object sender, (int weekDay, int workCenterId, ProductionItem productionItem) e)
        {
            if (e.productionItem is null) return;
            List<ProductionItem> productionItems;
            var newOperation = _workloadSchedulingResources.FirstOrDefault(q => q.Id == e.workCenterId);
            // An unknown work center id leaves the item unchanged.
            if (newOperation == null) return;

            e.productionItem.ResourceArgs.WorkloadSchedulingResource = newOperation;
            e.productionItem.ResourceArgs.Name = newOperation.GetName();

            string filter = $"WS_ID = {e.weekDay} OR (Year = '{e.productionItem.Year}' AND WeekNumber = {e.productionItem.WeekNumber} AND DayOfWeek = {(int)e.productionItem.DayOfWeek})";
            // The table filter is reassigned only when it differs from the current one.
            if (_schedulingTbl.Filter != filter)
                _schedulingTbl.Filter = filter;

            // Lists the target resource's items of the same processing type on that day; the
            // dropped item's position in this list becomes its new SCH_ORD.
            productionItems = newOperation.GetProductionItems(e.productionItem.DayOfWeek)?.Where(q => q.ResourceArgs.ProcessingType == e.productionItem.ResourceArgs.ProcessingType).ToList();
            if (productionItems == null) return;
            int index = productionItems.IndexOf(e.productionItem);

            List<Scheduling_Row> rows = _schedulingTbl.Select(string.Format("PR_ID = {0} AND PR_TASK_ID = {1}", e.productionItem.ResourceArgs.ProcessingId, e.productionItem.ProcessingQty)).ToList();

            // A single matching row simply takes the new position and work center.
            if (rows.Count == 1)
            {
                Scheduling_Row itemToMove = rows.First();
                itemToMove.SCH_ORD = index;
                itemToMove.WS_ID = e.workCenterId;
            }
            else if (rows.Count > 1)
            {
                // With several rows, the positions of every item sharing the processing Id are
                // collected and handed to the rows in order, stopping when either list runs out.
                List<ProductionItem> rowToModify = productionItems.Where(q => q.ResourceArgs.ProcessingId == e.productionItem.ResourceArgs.ProcessingId).ToList();
                if (rowToModify.Count > 0)
                {
                    List<int> indexes = new(index);

                    // Populates the old list indexes
                    foreach (var item in rowToModify)
                        indexes.Add(productionItems.IndexOf(item));

                    // Sets the indexes
                    int j = 0;
                    foreach (var item in rows)
                    {
                        item.SCH_ORD = indexes[j];
                        item.WS_ID = e.workCenterId; j++;
                        if (j >= indexes.Count)
                            break;
                    }
                }
            }

            // The entity grid is cleared before the moved item's HTML is refreshed, and the day
            // grid is redrawn only in the default display mode.
            Form.spdgvEntities.Rows.Clear();
            UpdateProductioEntityHtml(e.productionItem);
            if (_workloadSchedulingDisplayMode == default)
                Form.workloadSchedulingDay.UpdateGridContent(null, Form.periodToolBar1.StartDate);
        }

        void BtnConfigureFilter_Click(object sender, System.EventArgs e)
        {
            // An enabled Cancel button means unsaved edits, so saving is requested first; if
            // Cancel is still enabled afterwards, the dialog is not opened.
            if (Form.tsBtnCancel.Enabled == true)
                ForceUserToSave();

            if (Form.tsBtnCancel.Enabled == false)
            {
                using var manager = new FormConfigureWorkloadSchedulingFilterManager(_materialTbl, _famillyProductTbl, _ganttDataTbl)
                {
                    WorkloadSchedulingFilter = _workloadSchedulingFilter
                };
                manager.Load();

                if (manager.ShowDialog() == DialogResult.OK)
                {
                    // An accepted filter is stored, the apply toggle is forced on, and
                    // BtnFilter_Click applies it.
                    _workloadSchedulingFilter = manager.WorkloadSchedulingFilter;
                    if (!Form.btnApplyFilter.Checked)
                        Form.btnApplyFilter.Checked = true;
                    BtnFilter_Click(sender, new EventArgs());
                }
            }
        }

        void BtnFilter_Click(object sender, System.EventArgs e)
        {
            // With no pending edits, the filter is applied or removed to match the toggle.
            if (Form.tsBtnCancel.Enabled == true)
                ForceUserToSave();

            if (Form.tsBtnCancel.Enabled == false)
            {
                _workloadSchedulingFilter.SetFilterApply(Form.btnApplyFilter.Checked);
                UpdateFilterResources();
                return;
            }

            // Edits are still unsaved, so the toggle's click is undone by flipping it back.
            Form.btnApplyFilter.Checked = !Form.btnApplyFilter.Checked;
        }
    }
}
