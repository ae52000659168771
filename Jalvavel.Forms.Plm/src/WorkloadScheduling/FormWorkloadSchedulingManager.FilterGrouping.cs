/*
 * Applies the user's workload and feedback-type filters to the parts, bars and bundles binding
 * sources, rebuilds the summary grid from the rows that remain, and writes the visible count
 * against the total workload to the status line. UpdateFilterResources drives the resource side:
 * it filters the per-workstation summary, calls FilterGrouping, then shows or hides each resource
 * by whether it still has work and refreshes the day and week views. LoadGantt walks each distinct
 * year and week of the scheduling table and each visible resource, re-filtering the shared
 * scheduling table each time, and adds one item per scheduled processing row. ReloadScheduling
 * reruns the load, filter and Gantt steps in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.Feedback_Type;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.WorkloadScheduling.Data;
using Jalvavel.Hmi;
using ZalneBex.Enums;
using Traduction = ValvoNia.Base.Traduction;


namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public sealed partial class FormWorkloadSchedulingManager : FormStandardManager<FormWorkloadScheduling>
    {
        private void FilterGrouping()
        {
            // UpdateFeedbackFilter is called before BuildFilterFeedback below reads the
            // feedback-type list.
            UpdateFeedbackFilter();

            string strfilter = _workloadSchedulingFilter.GetFilterString(true);
            string strFilterIdFeedbackRow = BuildFilterFeedback();

            string strBarFilter;
            string strPartsFilter;
            string strTubesFilter;

            // The " AND " prefix is added only to a non-empty clause, so a missing workload or
            // feedback filter leaves the base condition without a dangling AND.
            strfilter = string.IsNullOrEmpty(strfilter) ? "" : " AND " + strfilter;
            strFilterIdFeedbackRow = string.IsNullOrEmpty(strFilterIdFeedbackRow) ? "" : " AND " + strFilterIdFeedbackRow;

            // All three sources receive the same expression; only the bundle assignment is further
            // guarded by _hasBundle.
            strBarFilter = "[FAB_JOB_NAME] LIKE [FAB_JOB_ID]" + strfilter + strFilterIdFeedbackRow;
            strPartsFilter = "[FAB_JOB_NAME] LIKE [FAB_JOB_ID]" + strfilter + strFilterIdFeedbackRow;
            strTubesFilter = "[FAB_JOB_NAME] LIKE [FAB_JOB_ID]" + strfilter + strFilterIdFeedbackRow;

            // Each Filter is assigned only when the text differs, so an unchanged filter does not
            // make the binding source re-filter and refresh its bound controls.
            if (Form.bsParts.Filter != strPartsFilter)
                Form.bsParts.Filter = strPartsFilter;

            if (Form.bsBars.Filter != strBarFilter)
                Form.bsBars.Filter = strBarFilter;

            // Without bundles the bundle source keeps whatever filter it had, yet GetSummaryTable
            // still reads its list.
            if (Form.bsBundles.Filter != strTubesFilter)
                if (_hasBundle)
                    Form.bsBundles.Filter = strTubesFilter;

            // The summary is built after the filters are applied, so it reflects only rows that
            // passed them.
            GetSummaryTable();

            // The count is the number of entries in wsRowDisplaySummary as filtered by
            // UpdateFilterResources, shown against totalQtyWorkload, for example "Charge: 12 (sur
            // 40)".
            SetStateString(string.Format("{0}: {1} (sur {2})", Traduction.TradWord("Charge"), wsRowDisplaySummary.Count, totalQtyWorkload));
        }

        private void GetSummaryTable()
        {
            SP_DataTable summary = null;
            // The grid is detached before the factory call, so if that call throws, the grid is
            // left empty rather than showing stale totals.
            Form.bsSummary.DataSource = null;

            // Each list holds only the rows passing the filters just set in FilterGrouping.
            summary = SummaryFactory.GetSchedulingProcessingSummary(Form.bsParts.List.Cast<Row>().ToList(), Form.bsBars.List.Cast<Row>().ToList(), Form.bsBundles.List.Cast<Row>().ToList());

            Form.bsSummary.DataSource = new SummaryTable(summary);
        }

        private void UpdateFilterResources()
        {
            bool atLeastOnce = false;
            string strWsFilter = _workloadSchedulingFilter.GetWsFilterString(true);

            // An empty ws filter is replaced by a fixed expression instead of clearing the filter;
            // otherwise FAB_JOB_NAME is matched with LIKE against the returned pattern.
            wsRowDisplaySummary.Filter = string.IsNullOrEmpty(strWsFilter) ? "(ws = 'everything')" : "[FAB_JOB_NAME] LIKE " + strWsFilter;
            // The feedback clause is appended only when BuildFilterFeedback returns text; when
            // every feedback type is selected it returns an empty string and nothing is added.
            if (BuildFilterFeedback().Length > 0)
                wsRowDisplaySummary.Filter += " AND " + BuildFilterFeedback();

            // FilterGrouping must run after wsRowDisplaySummary is filtered, because its status
            // line reads that collection's count.
            FilterGrouping();

            // This filter only holds until LoadGantt, which overwrites _schedulingTbl.Filter for
            // each week and resource combination.
            _schedulingTbl.Filter = string.IsNullOrEmpty(strWsFilter) ? null : strWsFilter;
            
            foreach (WorkloadSchedulingResource resource in _workloadSchedulingResources)
            {
                // WS_ID falls back to 0 when it cannot be converted, so such a row counts only for
                // a resource whose Id is 0.
                bool hasWork = wsRowDisplaySummary.Any(ws => ws.WS_ID.ToInt32(0) == resource.Id);
                // A true return from SetVisibleStatus for any resource is enough to trigger the
                // view refresh below.
                if (resource.SetVisibleStatus(hasWork))
                    atLeastOnce = true;
            } 

            if (atLeastOnce)
            {
                Form.workloadSchedulingDay.ResourcesVisibleStatusUpdate();
                Form.workloadSchedulingWeek.ResourcesVisibleStatusUpdate();
            }
            
            SetGUIVisibility(null, false);
        }

        /// <summary>
        /// Outcomes: an empty selection gives "[FEEDBACK_ID] IN (0)"; selecting every type, or only
        /// -1, gives an empty string and so no filter; any other selection lists the ids, for
        /// example {2,5} gives "[FEEDBACK_ID] IN (2,5)" and {-1,3} gives "FEEDBACK_ID IN (-1,3)".
        /// </summary>
        private string BuildFilterFeedback()
        {
            string strFilter = string.Empty;

            if (_feedbackTypeIdList.Count == _feedbackTypeTbl.Count || _feedbackTypeIdList.Count <= 0)
            {
                if (_feedbackTypeIdList.Count == 0)
                    strFilter = "[FEEDBACK_ID] IN (0)";
            }
            else if (_feedbackTypeIdList.Contains(-1) && _feedbackTypeIdList.Count == 1)
                strFilter = "";
            else if (_feedbackTypeIdList.Contains(-1) && _feedbackTypeIdList.Count > 1)
                strFilter = "FEEDBACK_ID IN (" + string.Join(",", _feedbackTypeIdList) + ")";
            else
                strFilter = "[FEEDBACK_ID] IN (" + string.Join(",", _feedbackTypeIdList) + ")";

            return strFilter;
        }

        private void LoadGantt()
        {
            // The distinct year and week pairs are collected once before the loops, since the
            // loops keep re-filtering _schedulingTbl.
            var listPeriod = _schedulingTbl.Select(sch => new ValueTuple<int, int>(sch.SCH_YEAR.ToInt32(), sch.SCH_WEEK.ToInt32())).Distinct().ToList();

            foreach (ValueTuple<int, int> period in listPeriod)
            {
                WeekNumber week = WeekNumber.GetWeekNumber(period.Item1, period.Item2);

                foreach (var resource in _workloadSchedulingResources)
                {
                    if (!resource.IsVisible)
                        continue;

                    // For example, week 12 and resource 7 give "[SCH_YEAR] = <year> AND [SCH_WEEK]
                    // = 12 AND [MAC_ID] = 7"; after the method returns, the table stays filtered
                    // on the last combination visited.
                    string filascheduling = $"[SCH_YEAR] = {period.Item1} AND [SCH_WEEK] = {period.Item2} AND [MAC_ID] = {resource.Id}";
                    if (_schedulingTbl.Filter != filascheduling)
                        _schedulingTbl.Filter = filascheduling;

                    // Combinations with no scheduled rows are skipped before SetSelectedWeek, so a
                    // resource's selected week is only moved to a week in which it has work.
                    if (_schedulingTbl.Count <= 0)
                        continue;

                    resource.SetSelectedWeek(week);

                    // New wrappers over the shared part, bar and bundle tables are built for each
                    // week and resource pair.
                    var partTable = new PartTable(_materialTbl);
                    var barTable = new BarTable(_famillyProductTbl);
                    var bundleTable = new BundleTable(_ganttDataTbl);
                    foreach (Scheduling_Row row in _schedulingTbl)
                    {
                        // Rows with PCS_ID 0 have no processing to look up and are skipped.
                        if (row.PCS_ID.ToInt32() == 0)
                            continue;

                        var procssType = WorkloadSchedulingDay.ProcessingTypeSchedule.None;
                        // The processing is looked up in the part, bar and bundle tables in that
                        // order; the first match fixes the processing type, and a row found in
                        // none of them is skipped.
                        Row obj = partTable.Select($"[PCS_ID] = {row.PCS_ID.ToInt32()}").FirstOrDefault();
                        if (obj == null)
                        {
                            obj = barTable.Select($"[PCS_ID] = {row.PCS_ID.ToInt32()}").FirstOrDefault();
                            if (obj == null)
                            {
                                obj = bundleTable.Select($"[PCS_ID] = {row.PCS_ID.ToInt32()}").FirstOrDefault();
                                if (obj == null)
                                    continue;

                                procssType = WorkloadSchedulingDay.ProcessingTypeSchedule.Bundle;
                            }
                            else
                                procssType = WorkloadSchedulingDay.ProcessingTypeSchedule.Bar;
                        }
                        else
                            procssType = WorkloadSchedulingDay.ProcessingTypeSchedule.Part;

                        double dunit = 0.0;
                        // A matched row that does not implement IProcessingRow produces no Gantt
                        // item.
                        if (obj is IProcessingRow processingRowrow)
                        {
                            dunit = processingRowrow.PCS_TIM.ToDouble();

                            string processingName = "";
                            int processingTotalQty = 0;

                            // The display name differs per type: a part uses PCE_NAM, a bar joins
                            // FAS_NAM and PCE_NAM, and a bundle joins FAS_NAM and BDL_NAM with a
                            // hyphen.
                            switch (procssType)
                            {
                                case WorkloadSchedulingDay.ProcessingTypeSchedule.Part:
                                    PartRow partRow = (PartRow)obj;
                                    processingName = partRow.PCE_NAM.ToString();
                                    processingTotalQty = partRow.PCS_QTY.ToInt32();
                                    break;
                                case WorkloadSchedulingDay.ProcessingTypeSchedule.Bar:
                                    BarRow barRow = (BarRow)obj;
                                    processingName = $"{barRow.DataRow["FAS_NAM"]}-{barRow.DataRow["PCE_NAM"]}";
                                    processingTotalQty = barRow.PCS_QTY.ToInt32();
                                    break;
                                case WorkloadSchedulingDay.ProcessingTypeSchedule.Bundle:
                                    BundleRow bundleRow = (BundleRow)obj;
                                    processingName = $"{bundleRow.DataRow["FAS_NAM"]}-{bundleRow.DataRow["BDL_NAM"]}";
                                    processingTotalQty = bundleRow.PCS_QTY.ToInt32();
                                    break;
                            }

                            // AnyPartialQty is true when the scheduled quantity has a fractional
                            // part, for example 2.5 % 1 = 0.5.
                            var args = new WorkloadSchedulingResourceArgs()
                            {
                                DayOfWeek = (DayOfWeek)row.SCH_DAY.ToInt32(),
                                FabJobName = processingRowrow.MEF_NAM.ToString(),
                                ProcessingProfile = processingRowrow.PRF_NAM.ToString(),
                                ProcessingMaterial = processingRowrow.MAT_NAM.ToString(),
                                ProcessingProject = processingRowrow.COM_NAM.ToString(),
                                ProcessingDrawing = processingRowrow.DWG_NAM.ToString(),
                                ProcessingAssembly = processingRowrow.ASS_NAM.ToString(),
                                ProcessingPhase = processingRowrow.FAS_NAM.ToString(),
                                ProcessingJob = processingRowrow.JOB_NAM.ToString(),
                                ProcessingDuration = dunit,
                                ProcessingQty = row.SCH_QTY.ToDouble(),
                                ProcessingTotalQty = processingTotalQty,
                                ProducedQty = row.SCH_PRODUCED_QTY.ToInt32(),
                                ProcessingId = row.PCS_ID.ToInt32(),
                                ProcessingType = procssType,
                                WorkloadSchedulingResource = resource,
                                ProcessingName = processingName,
                                Name = resource.GetName(),
                                FabJobProductionStart = processingRowrow.MEF_DAT_PROD.ToDateTimeNullable(),
                                FabJobProductionEnd = processingRowrow.MEF_DAT_FIN_PROD.ToDateTimeNullable(),
                                AnyPartialQty = row.SCH_QTY.ToDouble() % 1 != 0
                            };
                            args.SetScheduling(row);
                            // The item is placed by week number, year and day, with SCH_ORD giving
                            // its order within the day.
                            resource.AddProductItem(args, week.Number, week.Year, args.DayOfWeek,
                                row.SCH_ORD.ToInt32());
                        }
                    }
                }
            }
        }

        private void ReloadScheduling()
        {
            // The scheduling table is removed from SpDatabase before LoadSchedulingData reloads it
            // for the week containing the toolbar's start date.
            if (SpDatabase.Contains(_schedulingTbl))
                SpDatabase.Remove(_schedulingTbl);

            WeekNumber weeknumber = WeekNumber.GetWeekNumber(Form.periodToolBar1.StartDate);
            LoadSchedulingData(weeknumber);
            // The order matters: data is loaded, the calendar view refreshed, the filters
            // reapplied, and then the Gantt items are rebuilt before the GUI is updated.
            RefreshAsCalendarView();
            FilterGrouping();
            LoadGantt();
            SetGUIVisibility(weeknumber, true);
        }

        private void SetProductItem(ProductionItem newItem, bool addNewItem = false)
        {
            // A null item or one without ResourceArgs is ignored.
            if (newItem == null || newItem.ResourceArgs == null)
                return;

            // Each processing type is written back to the table that LoadGantt searched for it:
            // bars to _famillyProductTbl, bundles to _ganttDataTbl, and parts to _materialTbl; any
            // other type is ignored.
            switch (newItem.ProcessingType)
            {
                case WorkloadSchedulingDay.ProcessingTypeSchedule.Bar:
                    SpsetProductItem(_famillyProductTbl, newItem, addNewItem);
                    break;
                case WorkloadSchedulingDay.ProcessingTypeSchedule.Bundle:
                    SpsetProductItem(_ganttDataTbl, newItem, addNewItem);
                    break;
                case WorkloadSchedulingDay.ProcessingTypeSchedule.Part:
                    SpsetProductItem(_materialTbl, newItem, addNewItem);
                    break;
                default:
                    return;
            }
        }
    }
}
