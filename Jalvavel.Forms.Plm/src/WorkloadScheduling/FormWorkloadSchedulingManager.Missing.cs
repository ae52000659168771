// Members of the workload scheduling manager that no piece declares, written from their callers (the manager's pieces):
// the grid column names (each its own name, chosen), the lookup helpers of the resource-moved handler, the start-date handler
// (it refreshes the week's grids, as RefreshWeekGrids does) and the routines whose work no piece shows (they throw).
using System;
using System.Collections.Generic;
using NormeLin;
using Jalvavel.Forms.Plm.WorkloadScheduling.Data;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public sealed partial class FormWorkloadSchedulingManager
    {
        private const string input_BAR_ID = nameof(input_BAR_ID), input_BDL_ID = nameof(input_BDL_ID), input_BTR = nameof(input_BTR), input_GRD = nameof(input_GRD),
            input_LGT = nameof(input_LGT), input_MO = nameof(input_MO), input_MO_OUT = nameof(input_MO_OUT), input_PLN = nameof(input_PLN), input_POS = nameof(input_POS),
            input_PRC = nameof(input_PRC), input_TC = nameof(input_TC), input_ZON = nameof(input_ZON), input_parent_PRT = nameof(input_parent_PRT);
        private const string sql_BAR_ID = nameof(sql_BAR_ID), sql_BDL_ID = nameof(sql_BDL_ID), sql_GRD_ID = nameof(sql_GRD_ID), sql_LGT = nameof(sql_LGT),
            sql_MO_FULL = nameof(sql_MO_FULL), sql_MO_OUT = nameof(sql_MO_OUT), sql_PLN_ID = nameof(sql_PLN_ID), sql_PLN_POSITION = nameof(sql_PLN_POSITION),
            sql_PRC_ID = nameof(sql_PRC_ID), sql_PRT_ID = nameof(sql_PRT_ID), sql_TC = nameof(sql_TC), sql_ZON_ID = nameof(sql_ZON_ID);

        /// <summary>The summary rows the resource filter reads (no piece fills it).</summary>
        private SummaryTable wsRowDisplaySummary;
        /// <summary>The workload total the state bar shows (no piece computes it).</summary>
        private double totalQtyWorkload;

        /// <summary>The resource-moved handler's lookups on one moved (week, year, day, resource) entry.</summary>
        private sealed class lc
        {
            public ValueTuple<int, int, DayOfWeek, int> updatedItem;
            internal bool kxp(WorkloadSchedulingResource r) => r.Id == updatedItem.Item4;
            internal bool kxq(ProductionItem p) => p.WeekNumber == updatedItem.Item1 && p.Year == updatedItem.Item2;
        }

        /// <summary>The items of the same processing as one item (as Schedule_UpdateValue selects them).</summary>
        private sealed class ld
        {
            public ProductionItem productionItem;
            internal bool kxr(ProductionItem q) => q.ResourceArgs.ProcessingId == productionItem.ResourceArgs.ProcessingId;
        }

        private void PeriodToolBarOnStartDateChanged(object sender, EventArgs e) => RefreshWeekGrids();

        private void GanttInit() => throw new NotImplementedException("FormWorkloadSchedulingManager.GanttInit: in no piece");
        private void FamillyProduct_Fill() => throw new NotImplementedException("FormWorkloadSchedulingManager.FamillyProduct_Fill: in no piece");
        private void Material_Fill() => throw new NotImplementedException("FormWorkloadSchedulingManager.Material_Fill: in no piece");
        private void Scheduling_Init() => throw new NotImplementedException("FormWorkloadSchedulingManager.Scheduling_Init: in no piece");
        private void UnsentProcessingInit() => throw new NotImplementedException("FormWorkloadSchedulingManager.UnsentProcessingInit: in no piece");
        private void Load_WorkloadSchedulingFilter() => throw new NotImplementedException("FormWorkloadSchedulingManager.Load_WorkloadSchedulingFilter: in no piece");
        private void ToolBar_Refresh() => throw new NotImplementedException("FormWorkloadSchedulingManager.ToolBar_Refresh: in no piece");
        private void UpdateBtnChecked() => throw new NotImplementedException("FormWorkloadSchedulingManager.UpdateBtnChecked: in no piece");
        private bool HasFormulaireSchedulingOptions() => throw new NotImplementedException("FormWorkloadSchedulingManager.HasFormulaireSchedulingOptions: in no piece");
        private void RefreshAsCalendarView() => throw new NotImplementedException("FormWorkloadSchedulingManager.RefreshAsCalendarView: in no piece");
        private void UpdateFeedbackFilter() => throw new NotImplementedException("FormWorkloadSchedulingManager.UpdateFeedbackFilter: in no piece");
        private void SaveProcessingScheduling() => throw new NotImplementedException("FormWorkloadSchedulingManager.SaveProcessingScheduling: in no piece");
        private void MoveFinishedProductionItem() => throw new NotImplementedException("FormWorkloadSchedulingManager.MoveFinishedProductionItem: in no piece");
        private void UpdatePartialScheduling(ProductionItem item) => throw new NotImplementedException("FormWorkloadSchedulingManager.UpdatePartialScheduling: in no piece");
        private void UpdateProductioEntityHtml(ProductionItem item) => throw new NotImplementedException("FormWorkloadSchedulingManager.UpdateProductioEntityHtml: in no piece");
        private void UpdateProductioEntitiesHtml(List<ProductionItem> items) => throw new NotImplementedException("FormWorkloadSchedulingManager.UpdateProductioEntitiesHtml: in no piece");
        private void UpdateEntityGridRow(ProductionItem item, bool remove) => throw new NotImplementedException("FormWorkloadSchedulingManager.UpdateEntityGridRow: in no piece");
        private void SpsetProductItem(SP_DataTable table, ProductionItem item, bool addNewItem) => throw new NotImplementedException("FormWorkloadSchedulingManager.SpsetProductItem: in no piece");
    }
}
