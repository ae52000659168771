using DevComponents.DotNetBar.SuperGrid;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ProgressBarLevel = NormeLin.Base.Enums.ProgressBarLevel;
using NormeLin.Base.Enums;
using NormeLin.Base.Project;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.ProgressMonitor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using static NormeLin.Plm.Production.Prod_Progress_Factory;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        /// <summary>
        /// Loads the details of the requested rows.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLateLoadingDataRequired(object sender, LateLoadingDataRequiredEventArgs e)
        {
            // The same three identifiers are passed to each loader so all three load against one
            // consistent set of values.
            var (zo, zp, zq) = tuq();
            this.tuy(e, this._hssetProjIds, zo, zp, zq);
            this.LabelControlWeightLateLoading(e, this._hssetProjIds, zo, zp, zq);
            this.tvi(e, this._hssetProjIds, zo, zp, zq);
        }

        /// <summary>
        /// Applies the synthesis state once the data is loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLateLoadingFinished(object sender, LateLoadingDataRequiredEventArgs e)
        {
            // Synchronize the view
            this._dataGridViewContext.Synthesis = this.Form.btnSynthesis.Checked;

            // Resynchronize
            if (this.reapplySynthesis is true)
            {
                // Recycle the synthesis flag
                this.reapplySynthesis = false;
                // Setting Checked back to true and calling OnSynthesisChanged restores the
                // synthesis view that was cleared while the alarm filter was being rebuilt; reapplySynthesis is
                // reset first so that this call does not loop back into here.
                this.Form.btnSynthesis.Checked = true;
                this.OnSynthesisChanged(null, new EventArgs());
            }

            // Apply the changes
            this.Form.dgvPlanning.Refresh();
        }

        /// <summary>
        /// Loads the additional details of the requested rows.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLateLoadingDetailsRequired(object sender, LateLoadingDataRequiredEventArgs e)
        {
            // Get the identifiers
            var (p, c, s) = this.tuq();

            // Load the details
            this.tuz(e, this._hssetProjIds, p, c, s);
        }

        private void OnProgressMonitorCompleted(object sender, IList rows)
        {
            // Only bother if we can display something
            if (sender is ProgressMonitorManager v)
            {
                // A cancelled monitor ends the chain without advancing tum, so no further level is
                // requested.
                if (v.Cancel is true) return;
            }

            // Can collect the progress
            var (d, e, f) = (new List<SchedulingProjectRow>(), new List<SchedulingProjectRow>(), new List<SchedulingProjectRow>());

            // Iterate from the rows
            foreach (var k in this._dataGridViewContext)
            {
                // Can record the row
                if (k is not SchedulingProjectRow x)
                    continue;

                // Get the phase
                switch (x.PlanProjectType)
                {
                    // Under job
                    case PlanProjectType.Job:
                        // Job rows are never pushed from this handler; they belong to the first
                        // progress pass, so only phase, cluster and order rows are gathered for
                        // the later steps.
                        continue;

                    // Phase project
                    case PlanProjectType.Phases:
                        d.Add(x);
                        continue;

                    // Cluster
                    case PlanProjectType.Cluster:
                        e.Add(x);
                        continue;

                    // Order phase
                    case PlanProjectType.Order:
                        f.Add(x);
                        break;
                }
            }

            // Check if we are at the first step
            if (this._planProjectType == PlanProjectType.Job)
            {
                // Move to the phases
                this._planProjectType = PlanProjectType.Phases;

                // Push the phases
                if (d.Count > 0)
                {
                    // Each step pushes one row type and returns; the monitor raises this handler
                    // again on completion, which advances tum to the next level. With no phase
                    // rows the step is skipped and execution falls through to the cluster check in
                    // the same call.
                    this._progressMonitorManager.SetProgress(d);
                    return;
                }
            }

            // Under phase monitoring
            if (Param.bPhase)
            {
                // Check if we are under the phases
                if (this._planProjectType == PlanProjectType.Phases)
                {
                    // Set to the cluster
                    this._planProjectType = PlanProjectType.Cluster;

                    // Push the cluster
                    if (e.Count > 0)
                    {
                        // Clusters and orders are only chained when Param.bPhase is set; otherwise
                        // the sequence stops after the phase step and tum stays at Phases.
                        this._progressMonitorManager.SetProgress(e);
                        return;
                    }
                }

                // Check if we are under the cluster
                if (this._planProjectType == PlanProjectType.Cluster)
                {
                    // order
                    this._planProjectType = PlanProjectType.Order;

                    // Push the orders
                    if (f.Count > 0)
                    {
                        // Order is the last level; a later completion finds tum at Order, matches
                        // none of the checks and pushes nothing more, so the chain ends here.
                        this._progressMonitorManager.SetProgress(f);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The row type of the first entry decides the loader for the whole list, so every list
        /// passed to SetProgress must hold rows of a single PlanProjectType, as the completion
        /// handler builds them. An empty list adds no loader.
        /// </summary>
        private void OnProgressDataRequired(object sender, DataReqiredEventArgs e)
        {
            // Check if we are dealing with projects
            if (e.Table is List<SchedulingProjectRow> v && v.Count > 0)
            {
                // We will need to work in multiple steps.
                switch (v[0].PlanProjectType)
                {
                    // Projects, recalculating the production progress where needed.
                    case PlanProjectType.Job:
                        {
                            // Get the loader
                            var x = new LoadView((sourceList, rowList, partialLoad) =>
                            {

                                // Prepare lut
                                var s = new List<int>();
                                // Collects the IDs whose production progress has not been
                                // calculated yet (COM_CALC_PROD equal to 0).
                                var t = new List<int>();

                                // Get the work monitors
                                foreach (var u in rowList)
                                {
                                    // Check if the type is under project, we do not load manager
                                    if (u is not SchedulingProjectRow y) continue;

                                    // Get the ID
                                    var id = y.ID.ToInt32();

                                    // Record the ID
                                    s.Add(id);

                                    // Check if we need to recalculate
                                    if (y.COM_CALC_PROD.ToInt32() is 0)
                                    {
                                        // Record the ID
                                        t.Add(id);
                                    }
                                }

                                // We need to check for any non-calc dat
                                if (t.Count > 0)
                                {
                                    // Compute all the progress
                                    new Processes.Plm.ProgressMonitor.CalcProdProgress(ProgressBarLevel.Project, null).Run();
                                }

                                // Get all the projects
                                return NormeLin.Plm.Production.Prod_Progress_Factory.GetProductionMonitorForAnalysis(ProgressBarLevel.Project, "", -1, s);
                            });

                            // Assign
                            e.Data.Add(".", x);
                            // Every branch registers its loader, progress type and index under the
                            // same "." key, so each request can carry exactly one level; adding a
                            // second entry under "." would throw on the duplicate key.
                            e.ProgressType.Add(".", ProgressType.ProductionQuantity);
                            // The index name differs per level ("PrjUAL", "PrjUAP", "CluUAP",
                            // "PrjCalc") and must match the data each loader returns.
                            e.Index.Add(".", "PrjUAL");
                            break;
                        }

                    // Phases
                    case PlanProjectType.Phases:
                        {
                            // Get the loader
                            var x = new LoadView((sourceList, rowList, partialLoad) =>
                            {
                                // Prepare lut
                                var f = new List<int>();

                                // Get the work monitors
                                foreach (var x in rowList)
                                {
                                    // Check if the type is under project, we do not load manager
                                    if (x is not SchedulingProjectRow y) continue;

                                    // Get the ID
                                    var id = y.ID.ToInt32();

                                    // Record the ID
                                    f.Add(id);
                                }

                                // Get all the projects
                                return Project_Factory.GetProductionMonitor(2, -1, -1, -1, -1, "", -1, CurrentCompany.ID, null, f);
                            });

                            // Assign
                            e.Data.Add(".", x);
                            // Phases, clusters and orders skip the recalculation step, relying on
                            // the project pass that ran first in the chain.
                            e.ProgressType.Add(".", ProgressType.ProductionQuantity);
                            e.Index.Add(".", "PrjUAP");
                            break;
                        }

                    // Clusters
                    case PlanProjectType.Cluster:
                        {
                            // Get the loader
                            var x = new LoadView((sourceList, rowList, partialLoad) =>
                            {
                                // Prepare lut
                                var s = new List<int>();

                                // Get the work monitors
                                foreach (var x in rowList)
                                {
                                    // Check if the type is under project, we do not load manager
                                    if (x is not SchedulingProjectRow y) continue;

                                    // Get the ID
                                    var id = y.ID.ToInt32();

                                    // Record the ID
                                    s.Add(id);
                                }

                                // Get all the projects
                                return Project_Factory.GetProductionMonitorSchedulingPhaseOrJob(Level.Phase, CurrentCompany.ID, s);
                            });

                            // Assign
                            e.Data.Add(".", x);
                            e.ProgressType.Add(".", ProgressType.ProductionQuantity);
                            e.Index.Add(".", "CluUAP");
                            break;
                        }

                    // Orders
                    case PlanProjectType.Order:
                        {
                            // Get the loader
                            var t = new LoadView(this._dataGridViewContext.GetCalcData);

                            // Assign
                            e.Data.Add(".", t);
                            e.ProgressType.Add(".", ProgressType.ProductionQuantity);
                            e.Index.Add(".", "PrjCalc");
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Listen to a change in the filtered alarms.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFilterAlarmChanged(object sender, EventArgs e)
        {
            // Check if we must deactivate the synthesis
            if (this.Form.btnFilterAlarm.Checked)
                this.Form.btnSynthesis.Checked = false;

            // Refresh the synthesis
            this.tvq(sender, new EventArgs());
        }

        /// <summary>
        /// Listen to a change in the scheduling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSchedulingChanged(object sender, EventArgs e)
        {
            // Check whether to update the color
            this.DisplayVisibleColumnsForScheduling();

            // Check if we must set the cursor and update the grid
            if (this.Form.btnScheduling.Checked)
                this._rowLateLoadingManager.StartLoading(this._dataGridViewContext);
        }

        /// <summary>
        /// Listen to a change in the synthesis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSynthesisChanged(object sender, EventArgs e)
        {
            // Store the state of the filtered alarm
            var k = this.Form.btnFilterAlarm.Checked;

            // Check if we must deactivate the filtered alarms
            if (this.Form.btnSynthesis.Checked)
            {
                // Deactivate the filter
                this.Form.btnFilterAlarm.Checked = false;

                // Recycle the filter
                if (this._filterFeedbackTypeId != -1)
                {
                    // Resetting tue to -1 marks that no feedback type filter is set, so this reset
                    // runs once per filter and both filter strings on the view are cleared with
                    // it.
                    this._filterFeedbackTypeId = -1;
                    this._filterPropertyValue = "";
                    this._dataGridViewContext.FilterFeedbackType = "";
                    this._dataGridViewContext.FilterPropertyValue = "";
                }
            }

            // Get the selectip - to keep the selection and the scroll
            var y = this.GetSelectedPosition();

            // Check if the alarms have been enabled
            if (k is true)
            {
                // When the alarm filter was active, the grid is rebuilt through tvq instead of
                // being refrozen here; when synthesis is on, reapplySynthesis asks OnLateLoadingFinished to
                // reapply it once loading ends, and the saved position is restored afterwards.
                this.reapplySynthesis = this.Form.btnSynthesis.Checked;
                this.tvq(sender, new EventArgs());
                this.Form_BindingStarting(y);
                return;
            }

            // Assign
            this._dataGridViewContext.Synthesis = this.Form.btnSynthesis.Checked;

            // Iterate from the selected
            foreach (DataGridViewRow x in this.Form.dgvPlanning.Rows)
            {
                // Block
                if (x.DataBoundItem is not SchedulingSummaryRow && x.DataBoundItem is not SpaceRow) break;

                // Position
                x.Frozen = true;

                // Update the hihgt
                if (x.DataBoundItem is SpaceRow t)
                {
                    // Only the leading block of summary and spacer rows is frozen; the loop stops
                    // at the first row of any other type. Spacer rows take the height held in tui
                    // and the current feedback type, which is -1 after the filter reset.
                    x.Height = this._verticalSpacing;
                    t.FDB_TYP_ID = this._filterFeedbackTypeId;
                }
            }
            // Updates
            this.Form_BindingStarting(y);
        }

        /// <summary>
        /// Gets the current selected plan project row.
        /// </summary>
        private SingleFeedbackData GetSelectedPosition()
        {
            // Default
            var x = new SingleFeedbackData();
            // -1 in both fields means no selection; it is returned as such when no cell is
            // selected.
            x.Id = -1; x.ColIndex = -1;

            // Check if we can display
            if (this.Form.dgvPlanning.SelectedCells.Count > 0)
            {
                // Get the current cell
                var y = this.Form.dgvPlanning.SelectedCells[0];
                // Only the first selected cell is used, so with several cells selected the
                // position follows whichever the grid lists first.
                x.ColIndex = y.ColumnIndex;

                // Check if we are in synthesis mode
                if (this.Form.btnSynthesis.Checked)
                {
                    // The position must be in the summary row
                    if (this.Form.dgvPlanning.Rows[y.RowIndex].DataBoundItem is SchedulingSummaryRow z)
                    {
                        // Summary rows are located again by feedback type rather than by ID, so
                        // PropertyName tells the restore which property to match.
                        x.PropertyName = "FDB_TYP_ID";
                        x.Id = z.FDB_TYP_ID.ToInt32();
                    }

                    // Regular scheduling ?
                    if (this.Form.dgvPlanning.Rows[y.RowIndex].DataBoundItem is SchedulingProjectRow s)
                    {
                        x.PropertyName = "ID";
                        x.Id = s.ID.ToInt32();
                    }

                    // Regular scheduling ?
                    if (this.Form.dgvPlanning.Rows[y.RowIndex].DataBoundItem is SchedulingFeedbackTypeRow t)
                    {
                        // Feedback type rows are only recorded in synthesis mode; outside it, a
                        // selection on such a row keeps Id at -1 and only the column is kept.
                        x.PropertyName = "ID";
                        x.Id = t.ID.ToInt32();
                    }

                }
                else
                {
                    // The position must be in the summary row
                    if (this.Form.dgvPlanning.Rows[y.RowIndex].DataBoundItem is SchedulingSummaryRow z)
                    {
                        x.PropertyName = "FDB_TYP_ID";
                        x.Id = z.FDB_TYP_ID.ToInt32();
                    }

                    // Regular scheduling ?
                    if (this.Form.dgvPlanning.Rows[y.RowIndex].DataBoundItem is SchedulingProjectRow s)
                    {
                        x.PropertyName = "ID";
                        x.Id = s.ID.ToInt32();
                    }
                }
            }

            // Record
            return x;
        }
    }
}
