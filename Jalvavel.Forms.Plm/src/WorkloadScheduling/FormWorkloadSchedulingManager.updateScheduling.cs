/*
 * Keeps availability rows and the shared _schedulingTbl in step as production items are added,
 * removed or moved. updateScheduling works on availability rows matched by PCS_ID: it moves
 * quantity into or out of their PJ total, capped at PA, and recomputes the column selected by
 * aps.aicm(179942). updateSchedulingSubscribers groups the changed items by year, week,
 * workstation and whether their quantity is positive. For each item it then deletes, creates,
 * relocates or updates Scheduling_Row entries. It changes _schedulingTbl.Filter as it runs and
 * leaves the filter of the last group it handles in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public sealed partial class FormWorkloadSchedulingManager : FormStandardManager<FormWorkloadScheduling>
    {
        /// <summary>
        /// isAdding picks the direction. On remove, the old quantity comes off PJ and the
        /// aps.aicm(179942) column is recomputed. On add, ProcessingQty goes onto PJ and may spill
        /// over several matching rows.
        /// </summary>
        private void updateScheduling(SP_DataTable dtWsAvailableTo, ProductionItem productionItem, bool isAdding)
        {
            // A null or empty availability table means there is nothing to adjust.
            if (dtWsAvailableTo == null || dtWsAvailableTo.Rows.Count <= 0) return;
            // Rows are matched on processing id alone, so several availability rows can match, and
            // the loop below visits each of them.
            List<DataRow> drsWsSelected = dtWsAvailableTo.Select($@"PCS_ID = {productionItem.ResourceArgs.ProcessingId}").ToList();
            if (drsWsSelected != null && drsWsSelected.Count > 0)
            {
                // The quantity is rounded to two decimals and negated for a remove, so 3.456 gives
                // 3.46 on add and -3.46 on remove. It lives outside the loop, so any reduction
                // below carries over to the next matching row.
                double addedPj = Math.Round(productionItem.ProcessingQty, 2);
                if (!isAdding) addedPj = -addedPj;

                foreach (DataRow dr in drsWsSelected)
                {
                    // ProcessingQtyBeforeChange is reset to zero inside this branch, so only the
                    // first matching row gets this subtraction.
                    if (productionItem.ProcessingQtyBeforeChange > 0)
                    {
                        if (!isAdding)
                        {
                            // - on remove qty productionItem.ProcessinQtyBeforeChange

                            dr["PJ"] = dr["PJ"].ToDouble() - productionItem.ProcessingQtyBeforeChange;
                            // The column is cleared first. It is set back to true if any
                            // scheduling row on the item's SCH_ID has a fractional SCH_QTY (2.5 %
                            // 1 = 0.5) or if the item's own quantity is fractional.
                            dr[global::aps.aicm(179942)] = false;

                            // only partial qty is checked
                            foreach (NormeLin.Plm.Scheduling_Row s in _schedulingTbl.Select().Where(x =>
                            !string.IsNullOrEmpty(x["SCH_QTY"].ToString()) && // check if value is null
                            x["SCH_QTY"].ToDouble() % 1 != 0 && // check if value is different from integer
                            x["WS_ID"].ToInt32(0) == productionItem.SCH_ID))
                                dr[global::aps.aicm(179942)] = true;
                            if (productionItem.ProcessingQty % 1 != 0) dr[global::aps.aicm(179942)] = true;
                            productionItem.ProcessingQtyBeforeChange = 0;
                        }
                    }

                    if (productionItem.ProcessingQty > 0)
                    {
                        // ttl is the room left on this row, PA minus PJ, taken before the add.
                        double ttl = Math.Round(dr["PA"].ToDouble(0) - dr["PJ"].ToDouble(), 2);
                        if (isAdding)
                        {
                            dr["PJ"] = dr["PJ"].ToDouble(0) + addedPj;
                            // If the add overflows the room, PJ is capped at PA and the excess
                            // stays in addedPj. For example, with PA 10, PJ 8 and an add of 5: ttl
                            // is 2, PJ is set to 10 and 3 carries on to the next matching row.
                            if ((ttl - addedPj) < 0)
                            {
                                addedPj -= ttl;
                                dr["PJ"] = dr["PA"].ToDouble(0);
                            }
                        }
                    }

                    // This part runs only when the resource reports no partial quantity, and it
                    // runs again for every matching row.
                    if (!productionItem.ResourceArgs.AnyPartialQty)
                    {
                        // On remove, a set scheduling forces true. Otherwise fractional SCH_QTY
                        // rows on the resource's workstation id decide the value, as above.
                        if (!isAdding)
                        {
                            dr[global::aps.aicm(179942)] = false;
                            if (productionItem.ResourceArgs.IsSchedulingNotNull())
                            {
                                dr[global::aps.aicm(179942)] = true;
                            }
                            else
                            {
                                //only partial qty is checked
                                foreach (NormeLin.Plm.Scheduling_Row s in _schedulingTbl.Select().Where(x =>
                                !string.IsNullOrEmpty(x["SCH_QTY"].ToString()) && // check if value is null
                                x["SCH_QTY"].ToDouble() % 1 != 0 && // check if value is different from integer
                                x["WS_ID"].ToInt32(0) == productionItem.ResourceArgs.WorkloadSchedulingResource.Id))
                                    dr[global::aps.aicm(179942)] = true;
                            }
                        }
                        else
                        {
                            // if scheduling is NOT NULL
                            if (productionItem.ResourceArgs.IsSchedulingNotNull())
                            {
                                // This locates the stored scheduling row for the item's year,
                                // week, day and workstation.
                                string filter = string.Format(
                                @"SCH_YEAR = {0} AND SCH_WEEK = {1} AND SCH_DAY = {2} AND WS_ID = {3}",
                                productionItem.ResourceArgs.Scheduling.SCH_YEAR,
                                productionItem.ResourceArgs.Scheduling.SCH_WEEK,
                                productionItem.ResourceArgs.Scheduling.SCH_DAY,
                                productionItem.ResourceArgs.Scheduling.WS_ID);
                                Scheduling_Row correctScheduling = _schedulingTbl.Select(filter).FirstOrDefault();

                                // if correct Scheduling is Not null i can check validity of rows
                                if (correctScheduling != null)
                                {
                                    // old scheduling is different from new
                                    if (productionItem.ResourceArgs.Scheduling != productionItem.ResourceArgs.WorkloadSchedulingResource.CurrentProductionItem.ResourceArgs.Scheduling ||
                                        productionItem.ResourceArgs.Scheduling != productionItem.OriginalProductionItem.ResourceArgs.Scheduling
                                        )
                                        if (correctScheduling.SCH_QTY.ToDouble(0) != productionItem.ProcessingQty)
                                        {
                                            // The column is set only when the item's scheduling
                                            // differs from the resource's current item or from the
                                            // original item, and the stored SCH_QTY no longer
                                            // equals ProcessingQty.
                                            dr[global::aps.aicm(179942)] = true;
                                        }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups whose key has Added false delete matching rows. Groups with Added true create,
        /// move or update rows. Items without a workload resource are ignored.
        /// </summary>
        private void updateSchedulingSubscribers(List<ProductionItem> updatedProductionItems)
        {
            Scheduling_Row ss;
            if (_schedulingTbl == null) return;

            // Added is false for zero or negative quantities, so those items land in removal
            // groups even when year, week and workstation are the same.
            var schedulingItems = updatedProductionItems.Where(s => s.ResourceArgs?.WorkloadSchedulingResource != null)
            .GroupBy(pi => new { pi.Year, pi.WeekNumber, ResourceId = pi.ResourceArgs.WorkloadSchedulingResource.Id, Added = pi.ProcessingQty > 0})
            .ToList();

            int lastWeek = 0, lastYear = 0;
            foreach (var criteria in schedulingItems)
            {
                if (lastWeek != criteria.Key.WeekNumber || lastYear != criteria.Key.Year)
                {
                    lastWeek = criteria.Key.WeekNumber;
                    lastYear = criteria.Key.Year;
                }
                string filter = $@"SCH_YEAR = {criteria.Key.Year} AND SCH_WEEK = {criteria.Key.WeekNumber} AND WS_ID = {criteria.Key.ResourceId}";
                // The filter narrows the table to this group's year, week and workstation, and it
                // is reassigned only when it differs.
                if (_schedulingTbl.Filter != filter) _schedulingTbl.Filter = filter;
                WorkloadSchedulingResource workloadRecource = null;
                List<ProductionItem> productionItems = null;
                // currentDoW records the day for which productionItems was loaded, so
                // GetProductionItems runs again only when the day changes inside a group.
                DayOfWeek? currentDoW = default;
                if (criteria.Key.Added)
                {
                    workloadRecource = _workloadSchedulingResources.FirstOrDefault(rsc => rsc.Id == criteria.Key.ResourceId);
                    // An adding group whose workstation is not in _workloadSchedulingResources is
                    // skipped whole.
                    if (workloadRecource == null) continue;
                }
                foreach (var productionItem in criteria)
                {
                    // The match uses processing id, week, day and workstation. The year is not
                    // part of this filter.
                    Scheduling_Row existingScheduling = _schedulingTbl.Select(
                            $@"PCS_ID = {productionItem.ResourceArgs.ProcessingId} AND 
                            SCH_WEEK = {productionItem.WeekNumber} AND
                            SCH_DAY = {(int)productionItem.DayOfWeek} AND 
                            WS_ID = {productionItem.ResourceArgs.WorkloadSchedulingResource.Id}").FirstOrDefault();
                    if (productionItem.IsSchedulingNotNull())
                    {
                        // Items with a scheduling set replace that match with the first row that
                        // has the same processing id.
                        existingScheduling = _schedulingTbl.FirstOrDefault(s => s.PCS_ID.ToInt32(0) == productionItem.ResourceArgs.ProcessingId);
                    }
                    if (!criteria.Key.Added)
                    {
                        if (existingScheduling != null) _schedulingTbl.Remove(existingScheduling);
                    }
                    else
                    {
                        if (!currentDoW.HasValue || productionItem.DayOfWeek != currentDoW.Value)
                        {
                            currentDoW = productionItem.DayOfWeek;
                            productionItems = workloadRecource.GetProductionItems(productionItem.DayOfWeek).Where(pi => pi.ProcessingQty > 0).ToList();
                        }
                        // order is the item's position among the positive-quantity items of that
                        // day, or -1 if it is absent.
                        int order = productionItems.IndexOf(productionItem);
                        // Because && binds tighter than ||, a row is created or moved when there
                        // is no match at all. It is also created or moved when the day holds more
                        // than one item and the stored SCH_ORD differs from order.
                        if (existingScheduling == null || productionItems.Count > 1 && order != existingScheduling.SCH_ORD.ToInt32(0))
                        {
                            // If the original item is not marked for deletion, its existing row,
                            // found by SCH_ID, is relocated instead of a new row being created. If
                            // that row cannot be found, the item is skipped.
                            if (productionItem.OriginalProductionItem != null)
                            {
                                if (!productionItem.OriginalProductionItem.ToDelete)
                                {
                                    Scheduling_Row row = _schedulingTbl.FirstOrDefault(s => s.SCH_ID == productionItem.ResourceArgs.Scheduling.SCH_ID);
                                    if (row == null) continue;
                                    row.SCH_YEAR = productionItem.Year;
                                    row.SCH_WEEK = productionItem.WeekNumber;
                                    row.SCH_DAY = (int)productionItem.DayOfWeek;
                                    row.SCH_DAT = productionItem.Date;
                                    row.WS_ID = productionItem.ResourceArgs.WorkloadSchedulingResource.Id;
                                    productionItem.ResourceArgs.SetScheduling(productionItem.OriginalProductionItem);
                                    continue;
                                }
                            }

                            // The new row is built on the underlying DataTable. SCH_WS_NUMBER is
                            // fixed at 1, and SCH_DAY comes from Date rather than from DayOfWeek.
                            ss = new Scheduling_Row((DataTable)_schedulingTbl.GetTable());
                            ss.PCS_ID = productionItem.ResourceArgs.ProcessingId;
                            ss.SCH_YEAR = productionItem.Year;
                            ss.SCH_WEEK = productionItem.WeekNumber;
                            ss.SCH_QTY = productionItem.ProcessingQty;
                            ss.SCH_WS_NUMBER = 1;
                            ss.SCH_DAY = (int)productionItem.Date.DayOfWeek;
                            ss.SCH_ORD = order;
                            ss.SCH_DAT = productionItem.Date;
                            ss.WS_ID = productionItem.ResourceArgs.WorkloadSchedulingResource.Id;
                            _schedulingTbl.NewRow(ss);
                            // From here on the item's ResourceArgs point at the newly added row.
                            productionItem.ResourceArgs.SetScheduling(ss);

                            if (productionItem.OriginalProductionItem != null)
                            {
                                if (productionItem.OriginalProductionItem.ToDelete) // elemento that must be removed
                                {
                                    // When the original item is marked for deletion, the row found
                                    // by the item's current SCH_ID is removed.
                                    Scheduling_Row sch = _schedulingTbl.Select().FirstOrDefault(s => s.SCH_ID == productionItem.ResourceArgs.Scheduling.SCH_ID);
                                    if (sch != null)
                                    {
                                        if (productionItem.OriginalProductionItem.ToDelete)
                                        {
                                            // The filter is cleared around Remove and then
                                            // restored to this group's filter, so the iteration
                                            // that follows still sees the narrowed view.
                                            _schedulingTbl.Filter = "";
                                            _schedulingTbl.Remove(sch);
                                            _schedulingTbl.Filter = filter;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A matching row whose order is unchanged is updated in place with the
                            // new quantity, order and date.
                            existingScheduling.SCH_QTY = productionItem.ProcessingQty;
                            existingScheduling.SCH_ORD = order;
                            existingScheduling.SCH_DAT = productionItem.Date;
                        }
                    }
                }
            }
        }
    }
}
