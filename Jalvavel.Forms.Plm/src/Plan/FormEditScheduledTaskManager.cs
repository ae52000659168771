/*
 * Edits one scheduled task and the task items under it. The constructor checks that the task row
 * belongs to the binder's task table. Load binds the row and a view of that task's items, then
 * sets what the grid and columns allow from the planning project mode. Cell validation keeps the
 * total item load within the task duration, and each new item is pre-filled with the load still
 * unassigned. Closing is cancelled while validation fails, and Dispose unbinds the view and
 * detaches its AddingNew handler before releasing it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Plan.Task;
using ElnoRa.Data;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Plan.TaskItem;

namespace Jalvavel.Forms.Plm.Plan
{
    public sealed class FormEditScheduledTaskManager : FormManager<FormEditScheduledTask>
    {
        #region Fields

        private GanttDataBinder ganttDataBinder;
        private Task_Row taskRow;
        /// <summary>
        /// View of the items of this task only; created in Load, used by AddingNewTskItem to total
        /// loads, and released in Dispose.
        /// </summary>
        private SOLVEVAN_View _viewTaskItem;

        #endregion

        #region Properties

        public Task_Row TaskRow
        {
            get { return this.taskRow; }
        }

        #endregion

        #region Constructor

        public FormEditScheduledTaskManager(GanttDataBinder ganttDataBinder, Task_Row taskRow)
        {
            // Both arguments are required; the exception carries no parameter name.
            if (ganttDataBinder == null || taskRow == null)
                throw new ArgumentNullException();

            this.ganttDataBinder = ganttDataBinder;
            this.taskRow = taskRow;

            // Only a row already held by the binder's task table is accepted, so edits land in the
            // same data the binder works on.
            if (this.ganttDataBinder.TaskTable.Contains(this.taskRow) != true)
                throw new InvalidOperationException();
        }

        #endregion

        #region Methods

        public override void Load()
        {
            base.Load();

            this.Form.bsTaskRow.DataSource = this.taskRow;
            // The filter compares TSK_ID as a quoted string; the view is kept in a field so its
            // AddingNew handler can be detached and the view disposed later.
            this.Form.bsTaskItemTable.DataSource = this._viewTaskItem = this.ganttDataBinder.TaskItemTable.GetView("[TSK_ID] = '" + this.taskRow.TSK_ID + "'", null, System.ComponentModel.ListSortDirection.Ascending);
            this._viewTaskItem.AddingNew += this.AddingNewTskItem;

            this.Form.dgvData.SetNewRowChampObligatoire("ROWID", "TSI_NAME");

            // Rows can be added, deleted or rearranged only in a provisional plan; resource and load stay
            // editable in any plan but a production one.
            this.Form.bsTaskItemTable.AllowNew = this.taskRow.PlanningProjectMode == PlanningProjectMode.Provisional;
            this.Form.dgvData.AllowUserToChangeEditGrid = this.taskRow.PlanningProjectMode == PlanningProjectMode.Provisional;
            this.Form.dgvData.AllowUserToAddRows = this.taskRow.PlanningProjectMode == PlanningProjectMode.Provisional;
            this.Form.dgvData.AllowUserToDeleteRows = this.taskRow.PlanningProjectMode == PlanningProjectMode.Provisional;

            // The resource lookup is limited to resources available for this task.
            this.Form.rscIdColumn.Requete = TaskItem_Factory.QueryGetAvailabledResourceForTask(this.taskRow.TSK_ID.ToInt32(-1));
            // Resource and load are read-only only in production mode, so a provisional plan or
            // any other mode still allows editing them.
            this.Form.rscIdColumn.ReadOnly = this.taskRow.PlanningProjectMode == PlanningProjectMode.Production;
            this.Form.rscIdColumn.SPTable = this.ganttDataBinder.ResourceTable;

            this.Form.tsiLoadColumn.ReadOnly = this.taskRow.PlanningProjectMode == PlanningProjectMode.Production;
        }

        protected override void Trad()
        {
            base.Trad();

            this.Form.Text = Traduction.TradWord(this.Form.Text);
            foreach (DataGridViewColumn c in this.Form.dgvData.Columns)
                c.HeaderText = Traduction.TradWord(c.HeaderText);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.dgvData.CellValidating += this.dgvData_CellValidating;
            this.Form.KeyDown += this.Form_KeyDown;
            this.Form.FormClosing += Form_FormClosing;
            this.Form.btnClose.Click += this.btnClose_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Handlers are detached in the reverse order of HandleEvents.
            this.Form.btnClose.Click -= this.btnClose_Click;
            this.Form.FormClosing -= this.Form_FormClosing;
            this.Form.KeyDown -= this.Form_KeyDown;
            this.Form.dgvData.CellValidating -= this.dgvData_CellValidating;
        }

        void dgvData_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Read-only columns are never rejected here.
            if (this.Form.dgvData.Columns[e.ColumnIndex].ReadOnly == true)
            {
                e.Cancel = false;
                return;
            }

            // Only nonzero values in the TSI_LOAD column are checked; a zero or unparsable entry
            // passes without a limit.
            if (this.Form.dgvData.Columns[e.ColumnIndex].DataPropertyName == "TSI_LOAD" && e.FormattedValue.ToDouble(0) != 0)
            {
                ((SPTextBoxMesureColumn)(object)this.Form.dgvData.Columns[e.ColumnIndex]).MinimumValue = 0;

                // Calcul chargement pré-réglé
                double chargeWithoutEdited = 0;
                // Sums the loads of every other bound row, skipping the edited row and the new-row
                // placeholder.
                foreach (DataGridViewRow row in this.Form.dgvData.Rows)
                    if (row.Index != e.RowIndex && row.IsNewRow == false)
                    {
                        TaskItem_Row taskItemRow = row.DataBoundItem as TaskItem_Row;
                        if (taskItemRow != null)
                            chargeWithoutEdited += taskItemRow.TSI_LOAD.ToDouble(0);
                    }

                // Load Max for one element
                double maxLoad = this.taskRow.TSK_DURATION.ToDouble(0) - chargeWithoutEdited;

                // Negative values are rejected as well as values above the remaining duration.
                e.Cancel = e.FormattedValue.ToDouble(0) < 0 || e.FormattedValue.ToDouble(0) > maxLoad;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the close button, so that button's Enabled check also applies to
            // the key.
            if (e.KeyData == Keys.Escape)
                this.Form.btnClose.RaiseClick();
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Only user or unspecified close reasons are checked; closes for any other reason skip
            // validation.
            if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None)
            {
                // Closing is held back if form validation fails or the grid reports that its data
                // cannot be saved.
                e.Cancel = this.Form.Validate() == false || this.Form.dgvData.CanSaveData() == false;
            }
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            // A disabled close button does nothing, even when its click is raised from the Escape
            // key.
            if(this.Form.btnClose.Enabled)
                this.Form.DialogResult = DialogResult.Cancel;
        }


        private void AddingNewTskItem(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            TaskItem_Row tIRow = e.NewObject as TaskItem_Row;
            if (tIRow != null)
            {
                // The new item takes the planning project id from its task.
                tIRow["PLP_ID"] = this.taskRow.PLP_ID;

                // Calcul chargement pré-réglé
                TimeSpan durationTask = TimeSpan.FromHours(this.taskRow.TSK_DURATION.ToDouble(0));
                TimeSpan duration = TimeSpan.Zero;
                // Sums the loads already in this task's view to find what is still unassigned.
                foreach (TaskItem_Row row in this._viewTaskItem)
                    duration += TimeSpan.FromHours(row.TSI_LOAD.ToDouble(0));

                TimeSpan durationToAsign = durationTask - duration;
                // Example: duration 8 with loads 5 and 4 gives −1 hour, which is clamped to 0;
                // with loads 5 alone the new item gets 3.
                if(durationToAsign < TimeSpan.Zero)
                    durationToAsign = TimeSpan.Zero;

                tIRow.TSI_LOAD = durationToAsign.TotalHours;
            }
        }

        #endregion
        public override void Dispose()
        {
            // The binding source is detached first so the grid no longer uses the view when it is
            // disposed.
            this.Form.bsTaskItemTable.DataSource = null;
            if (this._viewTaskItem != null)
            {
                this._viewTaskItem.AddingNew -= AddingNewTskItem;
                this._viewTaskItem.Dispose();
                this._viewTaskItem = null;
            }
            base.Dispose();
        }
    }
}
