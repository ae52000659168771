/*
 * These are the event handlers of the workload scheduling manager: they keep resource item lists,
 * the entity grid, the part, bar and bundle sources and the day and week grids in step when
 * production items are added, removed, deleted from the grid, reordered or double-clicked. Most
 * changes follow one sequence: take items off their resource with RemoveProductionItem, pass the
 * changed items to updateSchedulingSubscribers, rebuild the source lists, then reload one
 * resource's day list through ReloadResourceDayItems. The _monitoringRun flag is shared:
 * spdgvEntities_BeforeDelete sets it, spdgvEntities_RowsRemoved clears it after refreshing, and
 * the week double-click is ignored while it is set. _workloadSchedulingDisplayMode decides whether
 * the day grid or the week grid is refreshed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Plan;
using Jalvavel.Forms.Data;
using NormeLin.Plm;
using NormeLin;
using static ValvoNia.UI.Constants;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public sealed partial class FormWorkloadSchedulingManager : FormStandardManager<FormWorkloadScheduling>
    {
        /// <summary>
        /// Handles items added to the schedule, each either linked to an item it was taken from or
        /// standing alone; a null or empty list does nothing.
        /// </summary>
        private void workloadScheduling_ProductionItemsAdded(object sender, List<ProductionItem> items)
        {
            if (items != null && items.Count > 0)
            {
                using (List<ProductionItem>.Enumerator enumerator = items.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ProductionItem item = enumerator.Current;
                        // A linked item was carved out of OriginalProductionItem, and the quantity
                        // comparison below decides whether the source item survives.
                        if (item.OriginalProductionItem != null)
                        {
                            List<ProductionItem> productionItems = new List<ProductionItem>();
                            // Partial take: the source keeps the remainder, for example source
                            // ProcessingQty 10 and new item 4 gives the source's
                            // ResourceArgs.ProcessingQty 10 - 4 = 6.
                            if (item.ProcessingQty != item.OriginalProductionItem.ProcessingQty)
                            {
                                item.OriginalProductionItem.ResourceArgs.ProcessingQty = item.OriginalProductionItem.ProcessingQty - item.ProcessingQty;
                                item.OriginalProductionItem.ToDelete = false;
                                productionItems.Add(item.OriginalProductionItem);
                                // The link is cleared only in the partial case, once the remainder
                                // has been recorded on the source.
                                item.OriginalProductionItem = null;
                            }
                            else
                            {
                                // Whole take: the source leaves only its resource's list
                                // (onlyRemoveFromList true), so its grid row and
                                // ResourceArgs.ProcessingQty stay as they are, and it is flagged
                                // ToDelete.
                                this.RemoveProductionItem(item.OriginalProductionItem, true);
                                item.OriginalProductionItem.ToDelete = true;
                            }
                            productionItems.Add(item);
                            // Subscribers get [source, new item] after a partial take and just
                            // [new item] after a whole take.
                            this.updateSchedulingSubscribers(productionItems);
                            this.RefreshSourceLists();
                            this.ReloadResourceDayItems(Enumerable.First<ProductionItem>(items));
                            // Two entries means the partial branch ran, so the source's resource
                            // day is reloaded too because its quantity changed.
                            if (productionItems.Count == 2)
                            {
                                this.ReloadResourceDayItems(productionItems[0]);
                            }
                        }
                        else
                        {
                            // Unlinked item: its entity grid row is updated with false, unlike the
                            // true used when an item is removed, and the whole added list goes to
                            // subscribers on every pass of the loop.
                            this.UpdateEntityGridRow(item, false);
                            this.updateSchedulingSubscribers(items);
                            this.RefreshSourceLists();
                            this.ReloadResourceDayItems(Enumerable.First<ProductionItem>(items));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the row-deleting event. ktx guards against re-entry while one delete is being
        /// processed. It is set here and cleared in spdgvEntities_RowsRemoved once the grids have refreshed, or on any
        /// path that cancels.
        /// </summary>
        private void spdgvEntities_BeforeDelete(object sender, CancelEventArgs e)
        {
            // A second delete arriving while an earlier one still waits for RowsRemoved is
            // cancelled.
            if (this._monitoringRun)
            {
                e.Cancel = true;
                return;
            }
            this._monitoringRun = true;
            List<ProductionItem> productionItems = new List<ProductionItem>();
            // A single read-only row cancels the whole deletion before any item is touched, and
            // the flag is reset so later deletes are not blocked.
            if (base.Form.spdgvEntities.SelectedRow.Count > 0)
            {
                foreach (DataGridViewRow dataGridViewRow in base.Form.spdgvEntities.SelectedRow)
                {
                    if (((ProductionItem)dataGridViewRow.Tag).IsReadOnly)
                    {
                        this._monitoringRun = false;
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // Each selected item is removed fully: off its resource, grid row updated, and
            // ResourceArgs.ProcessingQty zeroed.
            foreach (DataGridViewRow dataGridViewRow in base.Form.spdgvEntities.SelectedRow)
            {
                ProductionItem productionItem = (ProductionItem)dataGridViewRow.Tag;
                productionItems.Add(productionItem);
                this.RemoveProductionItem(productionItem, false);
            }
            // Returning without cancelling leaves ktx set, so that spdgvEntities_RowsRemoved performs the refresh after
            // the rows are removed.
            if (productionItems.Count > 0)
            {
                this.updateSchedulingSubscribers(productionItems);
                this.RefreshSourceLists();
                // Only the first removed item's resource day is reloaded, even when the selection
                // spans several resources.
                this.ReloadResourceDayItems(Enumerable.First<ProductionItem>(productionItems));
                return;
            }
            // With nothing selected the delete is cancelled and the flag cleared, so RowsRemoved
            // will not refresh.
            this._monitoringRun = false;
            e.Cancel = true;
        }

        /// <summary>
        /// Colours each cell from its row's item, so all cells of a row share a colour: produced
        /// equal to processing (10 of 10) is green, any other positive produced amount (4 of 10) is
        /// orange, and zero produced or a non-item tag keeps the default style.
        /// </summary>
        private void spdgvEntities_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            DataGridViewRow dataGridViewRow = base.Form.spdgvEntities.Rows[e.RowIndex];
            if (dataGridViewRow.Tag != null)
            {
                ProductionItem productionItem = dataGridViewRow.Tag as ProductionItem;
                if (productionItem != null && productionItem.ResourceArgs.ProducedQty > 0)
                {
                    if (productionItem.ResourceArgs.ProducedQty == productionItem.ProcessingQty)
                    {
                        if (productionItem.ResourceArgs.ProducedQty > 0)
                        {
                            e.CellStyle.BackColor = Colors.Green.Light;
                            return;
                        }
                    }
                    else
                    {
                        e.CellStyle.BackColor = Colors.Orange.Light;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when the removal came from the delete handled in spdgvEntities_BeforeDelete, and clears ktx once the
        /// current view has been refreshed.
        /// </summary>
        private void spdgvEntities_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Removals not started by spdgvEntities_BeforeDelete find the flag clear and are
            // ignored here.
            if (this._monitoringRun)
            {
                // Only the grid of the current display mode is refreshed, with no week number
                // passed, so it keeps its current period.
                if (this._workloadSchedulingDisplayMode == FormWorkloadSchedulingManager.WorkloadSchedulingDisplayMode.Day)
                {
                    base.Form.workloadSchedulingDay.UpdateGridContent(null, new DateTime?(base.Form.periodToolBar1.StartDate));
                }
                else
                {
                    base.Form.workloadSchedulingWeek.UpdateGridContent(null, false);
                }
                this._monitoringRun = false;
            }
        }

        /// <summary>
        /// Derives the week number from the toolbar start date, shows it in the label, then
        /// refreshes both grids with it; the grid of the current display mode is always refreshed
        /// last.
        /// </summary>
        private void RefreshWeekGrids()
        {
            WeekNumber weekNumber = WeekNumber.GetWeekNumber(base.Form.periodToolBar1.StartDate);
            base.Form.lblWeekNumber.Text = weekNumber.Number.ToString();
            if (this._workloadSchedulingDisplayMode == FormWorkloadSchedulingManager.WorkloadSchedulingDisplayMode.Day)
            {
                base.Form.workloadSchedulingWeek.UpdateGridContent(weekNumber, false);
                base.Form.workloadSchedulingDay.UpdateGridContent(weekNumber, new DateTime?(base.Form.periodToolBar1.StartDate));
                return;
            }
            base.Form.workloadSchedulingDay.UpdateGridContent(weekNumber, new DateTime?(base.Form.periodToolBar1.StartDate));
            base.Form.workloadSchedulingWeek.UpdateGridContent(weekNumber, false);
        }

        /// <summary>
        /// Handles items removed from the day grid; a null or empty list returns before anything
        /// changes.
        /// </summary>
        private void workloadSchedulingDay_ProductionItemsRemoved(object sender, List<ProductionItem> items)
        {
            if (items == null || items.Count == 0)
            {
                return;
            }
            using (List<ProductionItem>.Enumerator enumerator = items.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ProductionItem productionItem = enumerator.Current;
                    // Each item is removed fully, so its grid row is updated and its processing
                    // quantity reset to 0.
                    this.RemoveProductionItem(productionItem, false);
                }
            }
            this.updateSchedulingSubscribers(items);
            this.RefreshSourceLists();
            if (this._workloadSchedulingDisplayMode == FormWorkloadSchedulingManager.WorkloadSchedulingDisplayMode.Day)
            {
                base.Form.workloadSchedulingDay.UpdateGridContent(null, new DateTime?(base.Form.periodToolBar1.StartDate));
            }
            else
            {
                base.Form.workloadSchedulingWeek.UpdateGridContent(null, false);
            }
            // The first item's resource and day are reloaded; the item still refers to its
            // resource after removal, so the lookup works.
            this.ReloadResourceDayItems(Enumerable.First<ProductionItem>(items));
        }

        /// <summary>
        /// Loads the item's resource list for the item's DayOfWeek into the data grid; in week mode
        /// the item's cell in the week grid is also refreshed and recoloured.
        /// </summary>
        private void ReloadResourceDayItems(ProductionItem item)
        {
            List<ProductionItem> productionItems = item.ResourceArgs.WorkloadSchedulingResource.GetProductionItems(item.DayOfWeek);
            this.dataGridView_LoadData(this, productionItems);
            if (this._workloadSchedulingDisplayMode == FormWorkloadSchedulingManager.WorkloadSchedulingDisplayMode.Week)
            {
                base.Form.workloadSchedulingWeek.RefreshCellAndSetColor(item);
            }
        }

        /// <summary>
        /// Rebinds the part, bar and bundle sources to new table objects built from the backing
        /// tables so the bound lists show current data; bundles are left alone when _hasBundle is
        /// set, and FilterGrouping then reapplies the grouping filter.
        /// </summary>
        private void RefreshSourceLists()
        {
            base.Form.bsParts.DataSource = new Data.PartTable(this._materialTbl);
            base.Form.bsBars.DataSource = new Data.BarTable(this._famillyProductTbl);
            if (!this._hasBundle)
            {
                base.Form.bsBundles.DataSource = new Data.BundleTable(this._ganttDataTbl);
            }
            this.FilterGrouping();
        }

        /// <summary>
        /// With onlyRemoveFromList true the item only leaves its resource's list; with false its
        /// grid row is also updated and ResourceArgs.ProcessingQty is set to 0.
        /// </summary>
        private void RemoveProductionItem(ProductionItem item, bool onlyRemoveFromList)
        {
            item.ResourceArgs.WorkloadSchedulingResource.RemoveProductItem(item);
            if (!onlyRemoveFromList)
            {
                this.UpdateEntityGridRow(item, true);
                item.ResourceArgs.ProcessingQty = 0.0;
            }
        }

        /// <summary>
        /// Rewrites stored SCH_ORD values so each scheduling row's order matches its item's index
        /// in the resource's list for the day. Each tuple is read as Item1, Item2, Item4 and Item3
        /// (the day). A tuple whose resource is not found, or whose resource returns no list for
        /// the day, is skipped and the remaining tuples are still processed.
        /// </summary>
        private void workloadSchedulingDay_ResourceMoved(object sender, List<ValueTuple<int, int, DayOfWeek, int>> updatedItems)
        {
            if (updatedItems != null && updatedItems.Count > 0)
            {
                using (List<ValueTuple<int, int, DayOfWeek, int>>.Enumerator enumerator = updatedItems.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        FormWorkloadSchedulingManager.lc lc = new FormWorkloadSchedulingManager.lc();
                        lc.updatedItem = enumerator.Current;
                        // The resource is chosen by a predicate built over the current tuple; the
                        // lookup runs once per tuple.
                        WorkloadSchedulingResource workloadSchedulingResource = Enumerable.FirstOrDefault<WorkloadSchedulingResource>(this._workloadSchedulingResources, new Func<WorkloadSchedulingResource, bool>(lc.kxp));
                        if (workloadSchedulingResource != null)
                        {
                            List<ProductionItem> productionItems = workloadSchedulingResource.GetProductionItems(lc.updatedItem.Item3);
                            // The day's items are narrowed by a second predicate over the same
                            // tuple, and the indices used below are positions in this narrowed
                            // list, not in the full day list.
                            List<ProductionItem> list = (productionItems != null) ? Enumerable.ToList<ProductionItem>(Enumerable.Where<ProductionItem>(productionItems, new Func<ProductionItem, bool>(lc.kxq))) : null;
                            if (list == null)
                            {
                                continue;
                            }
                            string text = string.Format(aps.aicm(168658), new object[]
                            {
                                lc.updatedItem.Item2,
                                lc.updatedItem.Item1,
                                lc.updatedItem.Item4,
                                (int)lc.updatedItem.Item3
                            });
                            // The filter is assigned only when its text differs, so an unchanged
                            // filter is not applied again.
                            if (this._schedulingTbl.Filter != text)
                            {
                                this._schedulingTbl.Filter = text;
                            }
                            List<ProductionItem> list2 = new List<ProductionItem>();
                            using (List<ProductionItem>.Enumerator enumerator2 = list.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    FormWorkloadSchedulingManager.ld ld = new FormWorkloadSchedulingManager.ld();
                                    ld.productionItem = enumerator2.Current;
                                    // list2 collects items already handled as part of a group of
                                    // duplicate rows, so a later member of that group is not
                                    // processed again.
                                    if (!list2.Contains(ld.productionItem))
                                    {
                                        int num = list.IndexOf(ld.productionItem);
                                        // Scheduling rows are matched by the item's ProcessingId
                                        // and ProcessingQty, so items sharing both map to several
                                        // rows.
                                        List<Scheduling_Row> list3 = Enumerable.ToList<Scheduling_Row>(this._schedulingTbl.Select(string.Format(aps.aicm(168214), ld.productionItem.ResourceArgs.ProcessingId, ld.productionItem.ProcessingQty)));
                                        // With one matching row, its SCH_ORD becomes the item's
                                        // index when different: an item at index 2 whose row holds
                                        // 5 gets 2; ToInt32(0) reads a value that cannot convert
                                        // as 0.
                                        if (list3.Count == 1)
                                        {
                                            Scheduling_Row scheduling_Row = Enumerable.First<Scheduling_Row>(list3);
                                            if (scheduling_Row.SCH_ORD.ToInt32(0) != num)
                                            {
                                                scheduling_Row.SCH_ORD = num;
                                            }
                                        }
                                        else if (list3.Count > 1)
                                        {
                                            // With several matching rows, the items selected by a
                                            // third predicate are gathered and their indices in
                                            // the narrowed list are assigned to the rows in row
                                            // order.
                                            List<ProductionItem> list4 = Enumerable.ToList<ProductionItem>(Enumerable.Where<ProductionItem>(list, new Func<ProductionItem, bool>(ld.kxr)));
                                            if (list4.Count > 0)
                                            {
                                                List<int> list5 = new List<int>(num);
                                                using (List<ProductionItem>.Enumerator enumerator3 = list4.GetEnumerator())
                                                {
                                                    while (enumerator3.MoveNext())
                                                    {
                                                        ProductionItem item = enumerator3.Current;
                                                        list5.Add(list.IndexOf(item));
                                                    }
                                                }
                                                int num2 = 0;
                                                using (List<Scheduling_Row>.Enumerator enumerator4 = list3.GetEnumerator())
                                                {
                                                    while (enumerator4.MoveNext())
                                                    {
                                                        Scheduling_Row scheduling_Row2 = enumerator4.Current;
                                                        // Pairs row and index position by position: indices
                                                        // [1, 3] and rows A, B, C give A = 1 and B = 3, and
                                                        // C is left as it was.
                                                        if (scheduling_Row2.SCH_ORD.ToInt32(0) != list5[num2])
                                                        {
                                                            scheduling_Row2.SCH_ORD = list5[num2];
                                                        }
                                                        num2++;
                                                        // The loop stops once every collected index is used,
                                                        // so list5 is never read past its end when rows
                                                        // outnumber items.
                                                        if (num2 >= list5.Count)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                                // The whole group is marked handled so its other
                                                // members skip the duplicate-row handling.
                                                list2.AddRange(list4);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void workloadSchedulingWeek_ProductionItemsDoubleClick(object sender, ProductionItem item)
        {
            // The double-click is ignored for a null item or while a grid delete is still pending.
            if (item == null || this._monitoringRun)
            {
                return;
            }
            // Only acts in week view, switching to day view on the item's date; in day view
            // nothing happens.
            if (base.Form.periodToolBar1.PeriodSelector.Value == CalendarView.Week)
            {
                base.Form.periodToolBar1.PeriodSelector.Value = CalendarView.Day;
                this._workloadSchedulingDisplayMode = FormWorkloadSchedulingManager.WorkloadSchedulingDisplayMode.Day;
                // The display mode is set before the dates change, so that RefreshWeekGrids refreshes in day
                // order and the day grid holds the item when SelectRow runs.
                this.SetGUIVisibility(null, false);
                // Start and end are both set to the item's date at midnight, giving a one-day
                // period.
                base.Form.periodToolBar1.StartDate = item.Date.Date;
                base.Form.periodToolBar1.EndDate = item.Date.Date;
                this.RefreshWeekGrids();
                // The row is selected only after RefreshWeekGrids has loaded that day into the day
                // grid.
                base.Form.workloadSchedulingDay.SelectRow(item);
            }
        }
    }
}
