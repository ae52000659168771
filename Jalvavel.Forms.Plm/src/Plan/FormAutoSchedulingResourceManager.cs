/*
 * Drives the auto-scheduling dialog. The constructor stores the caller's tasks. Initialize seeds
 * the start-date picker from the first task and adds one tree node per task whose item is a
 * TaskItemRowTaskItem. On Ok, the tasks are read back from the tree nodes, in node order, into
 * ResultTaskList, and the dialog closes with OK; Escape triggers the Cancel button. HandleEvents
 * and UnhandleEvents attach and detach the same three handlers, so they must stay paired.
 * StartDateTime reads the picker's current value each time it is accessed.
 */
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DlhSoft.Windows.Data;
using ElnoRa.Data.Alridex.Plan.DataControl;
using ValvoNia.Base;
using Jalvavel.Forms.Base;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Plan
{

    public sealed class FormAutoSchedulingResourceManager : FormBaseDialogManager<FormAutoSchedulingResource>
    {
        /// <summary>
        /// Caller's tasks; it is never null after construction, and its first element supplies the
        /// initial start date.
        /// </summary>
        List<Task> taskList;
        /// <summary>
        /// Stays null until Ok is accepted, so callers should read ResultTaskList only after an OK
        /// result.
        /// </summary>
        Task[] resultTaskList;

        public DateTime StartDateTime
        {
            get { return Form.dtiStartDate.Value; }
        }

        public Task[] ResultTaskList
        {
            get { return resultTaskList; }
        }

        public FormAutoSchedulingResourceManager(List<Task> taskList)
        {
            if (taskList == null)
            {
                throw new ArgumentNullException(ValvoNia.TradForms.Tools.CST_NORME.aicm(161));
            }

            this.taskList = taskList;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.KeyDown += form_keyDown;
            Form.btnOk.Click += btnOk_Click;
            Form.btnCancel.Click += btnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.KeyDown -= form_keyDown;
            Form.btnOk.Click -= btnOk_Click;
            Form.btnCancel.Click -= btnCancel_Click;
        }

        protected override void Initialize()
        {
            base.Initialize();

            Form.tvTask.BeginUpdate();

            // Shows date and time together by joining the culture's short date and short time
            // patterns, with a string from the constant table between them.
            Form.dtiStartDate.CustomFormat = ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern + ValvoNia.TradForms.Tools.CST_NORME.aicm(12643) + ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern;
            Form.dtiStartDate.Format = eDateTimePickerFormat.Custom;
            // Requires at least one task: with an empty list, this indexing throws.
            Form.dtiStartDate.Value = taskList[0].Start;
            Form.dtiStartDate.MinDate = DateTime.Now;
            Form.tvTask.Nodes.Clear();

            foreach (Task task in taskList)
            {
                TaskItemRowTaskItem taskItemPlp = task.TaskItem as TaskItemRowTaskItem;
                // Tasks whose item is not a TaskItemRowTaskItem get no node, so they are also left
                // out of ResultTaskList.
                if (taskItemPlp != null)
                {
                    DevComponents.AdvTree.Node nodeTask = new DevComponents.AdvTree.Node();
                    nodeTask.Text = taskItemPlp.Row.PLP_NAM.ToString();
                    // The Tag keeps the task itself, so btnOk_Click can rebuild the list from the
                    // tree.
                    nodeTask.Tag = task;

                    DevComponents.AdvTree.Cell cellTask = new DevComponents.AdvTree.Cell();
                    cellTask.Text = taskItemPlp.Row.TSI_NAM.ToString();

                    nodeTask.Cells.Add(cellTask);

                    Form.tvTask.Nodes.Add(nodeTask);
                }

            }

            Form.tvTask.EndUpdate();

        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(Form.Text);
        }

        #region event

        private void form_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == System.Windows.Forms.Keys.Escape)
            {
                Form.btnCancel.RaiseClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while Ok is disabled, leaving the result unset and the dialog
            // open.
            if (Form.btnOk.Enabled == true)
            {
                List<Task> tasks = new List<Task>();

                foreach (DevComponents.AdvTree.Node node in Form.tvTask.Nodes)
                {
                    Task task = node.Tag as Task;

                    if (task != null)
                    {
                        tasks.Add(task);
                    }
                }

                resultTaskList = tasks.ToArray();
                Form.DialogResult = DialogResult.OK;
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Form.btnOk.Enabled == true)
            {
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        #endregion

    }
}
