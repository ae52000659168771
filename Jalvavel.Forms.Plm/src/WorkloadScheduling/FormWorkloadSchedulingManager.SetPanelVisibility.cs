/*
 * Drives the workload scheduling form's views: which tabs and which of the day or week schedules
 * are shown, and how grid rows become drag payloads for scheduling. On mouse down, the selected
 * grid rows are turned into WorkloadSchedulingResourceArgs by GetWorkloadSchedulingResourceArgs.
 * Each argument object is linked to a resource from _workloadSchedulingResources by id, or by name
 * when the id does not match. The batch is then dragged onto whichever schedule
 * _workloadSchedulingDisplayMode currently shows. The display mode, the resource list and the
 * _hasBundle and _monitoringRun flags are state shared with the rest of the manager class.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Schedule.Model;
using DlhSoft.Windows.Controls;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Forms.Plm.WorkloadScheduling.Data;
using ZalneBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Math = System.Math;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public sealed partial class FormWorkloadSchedulingManager : FormStandardManager<FormWorkloadScheduling>
    {
        #region Constructor

        #endregion Constructor

        #region Metodi
        #region PRIVATE
        /// <summary>
        /// The details and summary tabs are always shown; the bundles tab appears only when
        /// _hasBundle is set.
        /// </summary>
        void SetPanelVisibility()
        {
            this.Form.tiDetails.Visible = true;
            this.Form.tiSummary.Visible = true;
            this.Form.tiBundles.Visible = _hasBundle;
        }
        /// <summary>
        /// Shows exactly one schedule view, chosen by _workloadSchedulingDisplayMode, where any
        /// mode other than Day falls to the week view. It refreshes the shown view for weekNumber,
        /// then scrolls it to the resource visible in the view just hidden, so the user keeps their
        /// place when switching modes.
        /// </summary>
        private void SetGUIVisibility(WeekNumber weekNumber = null, bool returningBack = false)
        {
            switch (_workloadSchedulingDisplayMode)
            {
                case WorkloadSchedulingDisplayMode.Day:
                    this.Form.workloadSchedulingDay.Visible = true;
                    this.Form.workloadSchedulingWeek.Visible = false;
                    // The day view also needs the period toolbar's start date, while the week view
                    // instead gets the returningBack flag.
                    this.Form.workloadSchedulingDay.UpdateGridContent(weekNumber, this.Form.periodToolBar1.StartDate);
                    this.Form.workloadSchedulingDay.EnsureVisibleResource(this.Form.workloadSchedulingWeek.GetVisibleResource());
                    break;

                default:
                    this.Form.workloadSchedulingDay.Visible = false;
                    this.Form.workloadSchedulingWeek.Visible = true;
                    this.Form.workloadSchedulingWeek.UpdateGridContent(weekNumber, returningBack);
                    this.Form.workloadSchedulingWeek.EnsureVisibleResource(this.Form.workloadSchedulingDay.GetVisibleResource());
                    break;
            }
        }
        /// <summary>
        /// Starts a copy drag of the selected grid rows onto the active schedule view. Rows that
        /// give no argument object, or whose arguments are read-only, are left out of the payload.
        /// </summary>
        private void dataGridView_MouseDown(object sender, EventArgs e)
        {
            var g = sender as SP_DataGridViewX;
            if (g != null)
            {
                if (g.SelectedRows != null && g.SelectedRows.Count > 0)
                {
                    var list = new List<WorkloadSchedulingResourceArgs>();
                    foreach (DataGridViewRow row in g.SelectedRows)
                    {
                        var a = GetWorkloadSchedulingResourceArgs(row);
                        if (a != null)
                        {
                            if (!a.IsReadonly)
                                list.Add(a);
                        }
                    }

                    // All dragged rows must belong to one resource, with a missing resource
                    // counted as id 0; rows mapping to resources 3 and 5, for example, cancel the
                    // drag entirely.
                    if (list.Select(w => (w.WorkloadSchedulingResource != null ? w.WorkloadSchedulingResource.Id : 0)).Distinct().Count() > 1)
                        return;

                    double partialQty = 0;

                    // Takes the fractional part of the first item's quantity, rounded to two
                    // decimals, e.g. 2.5 gives 0.5 and an integer quantity gives 0.
                    if (list.Count > 0)
                        partialQty = Math.Round(list[0].ProcessingQty - Math.Truncate(list[0].ProcessingQty), 2);

                    // DoDragDrop blocks until the drag finishes, so the partial-quantity step
                    // below runs only after the drop has been handled.
                    if (_workloadSchedulingDisplayMode == WorkloadSchedulingDisplayMode.Day)
                        this.Form.workloadSchedulingDay.DoDragDrop(list, DragDropEffects.Copy);
                    else
                        this.Form.workloadSchedulingWeek.DoDragDrop(list, DragDropEffects.Copy);

                    // Only the first item's fraction and flag are checked, even when several rows
                    // were dragged.
                    if (partialQty > 0 && list[0].ShouldCreatePartialQty)
                    {
                        // A split item is created only when at least one unit remains, e.g. 3.75,
                        // not 0.4.
                        if (list[0].ProcessingQty < 1)
                            return;

                        // A partial item needs a day to be placed on, so items without a DayOfWeek
                        // are skipped.
                        if (list[0].DayOfWeek == null)
                            return;

                        // The clone carries only the fractional quantity and is added to the day
                        // view under the same resource as the original.
                        var nL = list[0].CloneWithNewQty(partialQty);
                        this.Form.workloadSchedulingDay.CreatePartialProductionItem(list[0].WorkloadSchedulingResource, nL);
                    }
                }
            }
        }

        /// <summary>
        /// Builds drag arguments from a grid row, or returns null when the row has no usable data.
        /// It handles rows tagged with an already scheduled ProductionItem and rows bound to part,
        /// bar or bundle data. Bound rows with an empty work-station name give null.
        /// </summary>
        WorkloadSchedulingResourceArgs GetWorkloadSchedulingResourceArgs(DataGridViewRow row)
        {
            if (row == null)
                return null;

            var result = (WorkloadSchedulingResourceArgs)null;
            int resourceId = 0;

            // A row with no bound item but with a ProductionItem tag is an existing schedule
            // entry; its values are copied from the item and its ResourceArgs, and resourceId
            // stays 0.
            if (row.DataBoundItem == null && row.Tag != null)
            {
                var item = row.Tag as ProductionItem;
                if (item != null)
                {
                    // Existing production items cannot be dragged again while the day view is
                    // active.
                    if (_workloadSchedulingDisplayMode == WorkloadSchedulingDisplayMode.Day)
                        return null;

                    result = new WorkloadSchedulingResourceArgs
                    {
                        Name = item.WSName,
                        ProcessingName = item.ProcessingName,
                        ProcessingQty = item.ProcessingQty,
                        ProcessingTotalQty = item.ProcessingTotalQty,
                        ProcessingDuration = item.ProcessingDuration,
                        ProcessingType = item.ProcessingType,
                        FabJobName = item.FabJobName,
                        ProcessingProfile = item.ProcessingProfile,
                        ProcessingMaterial = item.ProcessingMaterial,
                        ProcessingProject = item.ProcessingProject,
                        ProcessingDrawing = item.ProcessingDrawing,
                        ProcessingAssembly = item.ProcessingAssembly,
                        ProcessingPhase = item.ProcessingPhase,
                        ProcessingJob = item.ProcessingJob,
                        ProcessingId = item.ProcessingId,
                        OriginalProductionItem = item,
                        ProducedQty = item.ResourceArgs.ProducedQty,
                        FabJobProductionStart = item.ResourceArgs.FabJobProductionStart,
                        FabJobProductionEnd = item.ResourceArgs.FabJobProductionEnd,
                        AnyPartialQty = item.ResourceArgs.AnyPartialQty,
                    };
                }
            }
            else if (row.DataBoundItem is PartRow partRow)
            {
                object o1 = partRow.WS_NAM;
                string n = o1 == null ? null : o1.ToString();
                // Part, bar and bundle rows fall back to id 0 when WS_ID cannot be converted;
                // lookup then relies on the work-station name.
                resourceId = partRow.WS_ID.ToInt32(0);
                if (!String.IsNullOrEmpty(n))
                {
                    // The quantity left to schedule is total minus scheduled minus produced;
                    // scheduled is read as a double because it can be fractional, e.g. 10 - 2.5 -
                    // 3 = 4.5.
                    result = new WorkloadSchedulingResourceArgs
                    {
                        Name = n,
                        ProcessingName = partRow.DataRow["PCS_NAM"].ToString(),
                        ProcessingQty = Convert.ToInt32(partRow.PCS_QTY) - Convert.ToDouble(partRow.SCH_QTY) - Convert.ToInt32(partRow.PRD_QTY),
                        ProcessingTotalQty = Convert.ToInt32(partRow.PCS_QTY),
                        ProcessingDuration = Convert.ToDouble(partRow.PCS_TIM),
                        ProcessingType = WorkloadSchedulingDay.ProcessingTypeSchedule.Part,
                        FabJobName = partRow.MEF_NAM?.ToString(),
                        ProcessingProfile = partRow.PRF_NAM.ToString(),
                        ProcessingMaterial = partRow.MAT_NAM.ToString(),
                        ProcessingProject = partRow.COM_NAM.ToString(),
                        ProcessingDrawing = partRow.DWG_NAM.ToString(),
                        ProcessingAssembly = partRow.ASS_NAM.ToString(),
                        ProcessingPhase = partRow.FAS_NAM.ToString(),
                        ProcessingJob = partRow.JOB_NAM.ToString(),
                        ProcessingId = Convert.ToInt32(partRow.DataRow["PCS_ID"]),
                        ProducedQty = Convert.ToInt32(partRow.DataRow["PRD_QTY"]),
                        FabJobProductionStart = partRow.DataRow["MEF_PRD_BEG"].ToDateTimeNullable(),
                        FabJobProductionEnd = partRow.DataRow["MEF_PRD_END"].ToDateTimeNullable(),
                        AnyPartialQty = partRow.DataRow["MEF_PRD_PAR"].ToBoolean(false),
                    };
                }
            }
            else if (row.DataBoundItem is BarRow barRow)
            {
                object o1 = barRow.WS_NAM;
                string n = o1 == null ? null : o1.ToString();
                resourceId = barRow.WS_ID.ToInt32(0);
                if (!String.IsNullOrEmpty(n))
                {
                    // Bar rows build their name from the element code and phase, and guard the
                    // descriptive fields with null-conditional calls.
                    result = new WorkloadSchedulingResourceArgs
                    {
                        Name = n,
                        ProcessingName = barRow.DataRow["ELA_CODE"].ToString() + " - " + barRow.DataRow["ELA_PHASE"].ToString(),
                        ProcessingQty = Convert.ToInt32(barRow.PCS_QTY) - Convert.ToDouble(barRow.SCH_QTY) - Convert.ToInt32(barRow.PRD_QTY),
                        ProcessingTotalQty = Convert.ToInt32(barRow.PCS_QTY),
                        ProcessingDuration = Convert.ToDouble(barRow.PCS_TIM),
                        ProcessingType = WorkloadSchedulingDay.ProcessingTypeSchedule.Bar,
                        FabJobName = barRow.MEF_NAM?.ToString(),
                        ProcessingProfile = barRow.PRF_NAM?.ToString(),
                        ProcessingMaterial = barRow.MAT_NAM?.ToString(),
                        ProcessingProject = barRow.COM_NAM?.ToString(),
                        ProcessingDrawing = barRow.DWG_NAM?.ToString(),
                        ProcessingAssembly = barRow.ASS_NAM?.ToString(),
                        ProcessingPhase = barRow.FAS_NAM?.ToString(),
                        ProcessingJob = barRow.JOB_NAM?.ToString(),
                        ProcessingId = Convert.ToInt32(barRow.DataRow["PCS_ID"]),
                        ProducedQty = Convert.ToInt32(barRow.DataRow["PRD_QTY"]),
                        FabJobProductionStart = barRow.DataRow["MEF_PRD_BEG"].ToDateTimeNullable(),
                        FabJobProductionEnd = barRow.DataRow["MEF_PRD_END"].ToDateTimeNullable(),
                        AnyPartialQty = barRow.DataRow["MEF_PRD_PAR"].ToBoolean(false),
                    };
                }
            }
            else if (row.DataBoundItem is BundleRow bundleRow)
            {
                object o1 = bundleRow.WS_NAM;
                string n = o1 == null ? null : o1.ToString();
                resourceId = bundleRow.WS_ID.ToInt32(0);
                if (!String.IsNullOrEmpty(n))
                {
                    // Bundle rows build their name from the element code and bundle code; apart
                    // from that they follow the bar row mapping.
                    result = new WorkloadSchedulingResourceArgs
                    {
                        Name = n,
                        ProcessingName = bundleRow.DataRow["ELA_CODE"].ToString() + " - " + bundleRow.DataRow["BUN_CODE"].ToString(),
                        ProcessingQty = Convert.ToInt32(bundleRow.PCS_QTY) - Convert.ToDouble(bundleRow.SCH_QTY) - Convert.ToInt32(bundleRow.PRD_QTY),
                        ProcessingTotalQty = Convert.ToInt32(bundleRow.PCS_QTY),
                        ProcessingDuration = Convert.ToDouble(bundleRow.PCS_TIM),
                        ProcessingType = WorkloadSchedulingDay.ProcessingTypeSchedule.Bundle,
                        FabJobName = bundleRow.MEF_NAM?.ToString(),
                        ProcessingProfile = bundleRow.PRF_NAM?.ToString(),
                        ProcessingMaterial = bundleRow.MAT_NAM?.ToString(),
                        ProcessingProject = bundleRow.COM_NAM?.ToString(),
                        ProcessingDrawing = bundleRow.DWG_NAM?.ToString(),
                        ProcessingAssembly = bundleRow.ASS_NAM?.ToString(),
                        ProcessingPhase = bundleRow.FAS_NAM?.ToString(),
                        ProcessingJob = bundleRow.JOB_NAM?.ToString(),
                        ProcessingId = Convert.ToInt32(bundleRow.DataRow["PCS_ID"]),
                        ProducedQty = Convert.ToInt32(bundleRow.DataRow["PRD_QTY"]),
                        FabJobProductionStart = bundleRow.DataRow["MEF_PRD_BEG"].ToDateTimeNullable(),
                        FabJobProductionEnd = bundleRow.DataRow["MEF_PRD_END"].ToDateTimeNullable(),
                        AnyPartialQty = bundleRow.DataRow["MEF_PRD_PAR"].ToBoolean(false),
                    };
                }
            }

            // The resource is resolved only for rows that produced arguments, so a null result
            // skips the lookup.
            if (result != null)
                result.WorkloadSchedulingResource = GetWorkloadSchedulingResource(result, resourceId);
            return result;
        }

        /// <summary>
        /// Looks up the target resource, first by exact id and otherwise by a case-insensitive name
        /// match. It returns null when neither lookup matches.
        /// </summary>
        WorkloadSchedulingResource GetWorkloadSchedulingResource(WorkloadSchedulingResourceArgs args, int id)
        {
            WorkloadSchedulingResource result = null;
            result = _workloadSchedulingResources.Find(r => r.Id == id);
            if (result == null)
            {
                // The name fallback covers ProductionItem rows, which carry id 0, and rows whose
                // stored id matches no loaded resource; upper-casing both sides makes "saw 1"
                // match "SAW 1".
                result = _workloadSchedulingResources.FirstOrDefault(r => r.GetName().ToUpper() == args.Name.ToUpper());
                if (result != null)
                {
                    // On a name match, args.Name is rewritten to the resource's own spelling so
                    // later code sees the canonical name.
                    args.Name = result.GetName();
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the entities grid with one row per production item.
        /// </summary>
        void dataGridView_LoadData(object sender, List<ProductionItem> list)
        {
            // While the monitoring flag is set, incoming data is ignored and the grid keeps its
            // current rows.
            if (_monitoringRun)
                return;

            // Existing rows are cleared first, so the grid shows only the latest list; a null or
            // empty list leaves it empty.
            this.Form.spdgvEntities.Rows.Clear();
            if (list != null && list.Count > 0)
            {
                foreach (ProductionItem pI in list)
                {
                    AddRow(pI);
                }
            }
        }
        #endregion PRIVATE
        #endregion Metodi
    }
}
