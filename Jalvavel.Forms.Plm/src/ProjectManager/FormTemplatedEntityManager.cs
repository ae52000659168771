/*
 * Runs a checkbox-tree dialog that loads templated project entities in the background when the
 * form is shown and saves them in the background when Ok is pressed. LaunchProcess locks the UI
 * and starts the form's BackgroundWorker with a ProcessType. DoWork dispatches to the virtual
 * DoLoading or DoSaving, and RunWorkerCompleted restores the UI and, after a save, closes the
 * dialog with OK. Derived managers supply the actual work by overriding the four empty virtual
 * hooks. Progress reports that carry a ProjectEntity mark that entity's tree node as saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using Jalvavel.Processes.Base.Nesting;
using NormeLin;
using Jalvavel.Forms;

using Jalvavel.Forms.Base;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public class FormTemplatedEntityManager : FormManager<FormTemplatedEntities>
    {
        #region Fields
        /// <summary>
        /// Copied into chbQuantity.Checked by EnableControls each time a process is launched;
        /// nothing here reads the checkbox back into this field.
        /// </summary>
        protected bool qtyUpdate;
        #endregion

        #region Properties
        public bool QtyUpdate
        {
            get { return qtyUpdate; }
            set { qtyUpdate = value; }
        }
        #endregion

        #region Constructors
        public FormTemplatedEntityManager()
            : base()
        {
            // The progress bar stays hidden until a save starts, so loading shows only the tree's
            // wait animation.
            this.Form.pbSaving.Visible = false;
            this.Form.pbSaving.Value = 0;
        }
        #endregion

        #region Methods


        #region Override Methods


        /// <summary>
        /// Does nothing while errorProviderForm reports an error. A save shows the reset progress
        /// bar, while a load disables Cancel instead. DoEvents lets the disabled state repaint
        /// before the worker starts. EnableControls runs after RunWorkerAsync, when IsBusy is
        /// already true, so Ok is disabled for the whole run.
        /// </summary>
        protected void LaunchProcess(ProcessType processType)
        {
            if (!(this.Form.errorProviderForm.HasError))
            {
                this.Form.barButtons.Enabled = false;
                this.Form.tvTemplatedEntities.EnableWaitAnim = true;
                this.Form.Cursor = Cursors.WaitCursor;
                if (processType == ProcessType.Saving)
                {
                    this.Form.pbSaving.Value = 0;
                    this.Form.pbSaving.Visible = true;
                }
                else
                    this.Form.btnCancel.Enabled = false;
                Application.DoEvents();
                this.Form.bgwProcess.RunWorkerAsync(processType);
                EnableControls();
            }
        }
        /// <summary>
        /// DoLoading and DoSaving run on the worker thread, so derived code can pass control
        /// updates through this to run them on the form's UI thread.
        /// </summary>
        protected void Invoke(Action action)
        {
            this.Form.Invoke(action);
        }
        /// <summary>
        /// Called from DoWork on the worker thread for ProcessType.Loading; empty here.
        /// </summary>
        protected virtual void DoLoading()
        {
        }
        /// <summary>
        /// Called from DoWork on the worker thread for ProcessType.Saving; any cancellation
        /// requested by the Cancel button has to be checked in here.
        /// </summary>
        protected virtual void DoSaving()
        {
        }
        /// <summary>
        /// Runs on completion only when the save raised no exception, just before the dialog result
        /// becomes OK.
        /// </summary>
        protected virtual void OnSavingCompleted()
        {
        }
        /// <summary>
        /// Runs on completion only when the load raised no exception; the dialog stays open.
        /// </summary>
        protected virtual void OnLoadingCompleted()
        {
        }
        #endregion
        /// <summary>
        /// When idle, Cancel closes the dialog. During a run it only switches the bar to a marquee
        /// with translated text and calls CancelAsync, which merely flags CancellationPending for
        /// the running work to notice.
        /// </summary>
        private void FormTemplatedEntitiesManager_btnCancel_Click(object sender, System.EventArgs e)
        {
            if (!this.Form.bgwProcess.IsBusy)
                this.Form.DialogResult = DialogResult.Cancel;
            else
            {
                this.Form.btnCancel.Enabled = false;
                this.Form.pbSaving.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
                this.Form.pbSaving.Text = Traduction.TradWord("Annulation...");
                Application.DoEvents();
                this.Form.bgwProcess.CancelAsync();
            }
        }
        private void FormTemplatedEntities_btnOk_Click(object sender, System.EventArgs e)
        {
            LaunchProcess(ProcessType.Saving);
        }
        private void EnableControls()
        {
            this.Form.chbQuantity.Checked = QtyUpdate;
            this.Form.btnOk.Enabled = !this.Form.bgwProcess.IsBusy;
        }
        /// <summary>
        /// Ok is enabled when any second-level node, a child of a top-level node, is checked;
        /// top-level and deeper nodes are ignored. The break leaves only the inner loop. The
        /// foreach casts every node to ProjectEntityNode, so a node of another type throws
        /// InvalidCastException.
        /// </summary>
        private void CheckNodes()
        {
            if (this.Form.btnOk.Enabled)
                this.Form.btnOk.Enabled = false;
            foreach (ProjectEntityNode entityPartNode in this.Form.tvTemplatedEntities.Nodes)
                foreach (ProjectEntityNode activityNode in entityPartNode.Nodes)
                    if (activityNode.Checked)
                    {
                        this.Form.btnOk.Enabled = true;
                        break;
                    }
        }
        /// <summary>
        /// Runs on the worker thread. Echoing the argument into e.Result tells the completion
        /// handler which process just finished.
        /// </summary>
        private void FormTemplatedEntitiesManager_bgwProcess_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ProcessType processType = (ProcessType)e.Argument;
            if (processType == ProcessType.Saving)
                DoSaving();
            else
                DoLoading();
            e.Result = e.Argument;
        }
        /// <summary>
        /// The UI is restored before the error check, so it is unlocked even when the work threw.
        /// </summary>
        private void FormTemplatedEntitiesManager_bgwProcess_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.Form.Cursor = Cursors.Default;
            this.Form.tvTemplatedEntities.EnableWaitAnim = false;
            this.Form.btnCancel.Enabled = true;
            this.Form.barButtons.Enabled = true;
            Application.DoEvents();
            // An exception from DoLoading or DoSaving is shown and the dialog closes with Cancel,
            // skipping both completion hooks.
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
                Form.DialogResult = DialogResult.Cancel;
                return;
            }
            if ((ProcessType)e.Result == ProcessType.Saving)
            {
                OnSavingCompleted();
                Form.DialogResult = DialogResult.OK;
            }
            else
                OnLoadingCompleted();
        }
        /// <summary>
        /// Example: ReportProgress(40, entity) sets the bar to 40 and its text to "40%", then finds
        /// the node keyed by that entity, appends a cell with the OK icon and a translated tooltip,
        /// and selects and scrolls to the node.
        /// </summary>
        private void FormTemplatedEntitiesManager_bgwProcess_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Form.Invoke(new Action(() =>
            {
                this.Form.pbSaving.Value = e.ProgressPercentage;
                this.Form.pbSaving.Text = e.ProgressPercentage.ToString() + "%";
                // A null or non-ProjectEntity state only moves the bar.
                if (e.UserState != null)
                    if (e.UserState is ProjectEntity)
                    {
                        ProjectEntity templatedEntity = (ProjectEntity)e.UserState;

                        Node templatedEntityNode = this.Form.tvTemplatedEntities.FindNodeByDataKey(templatedEntity);
                        // An entity with no matching node is skipped silently. Each report for the
                        // same entity adds one more cell.
                        if (templatedEntityNode != null)
                        {
                            ProjectEntityNode templatedEntityPartNode = (ProjectEntityNode)templatedEntityNode;
                            Cell cell = new Cell();
                            cell.Tooltip = Traduction.TradWord("Enregistré");
                            cell.Images.Image = ElnoRa.Data.Properties.Resources.Ok16x16.ToBitmap();
                            templatedEntityPartNode.Cells.Add(cell);
                            this.Form.tvTemplatedEntities.SelectedNode = templatedEntityPartNode;
                            templatedEntityPartNode.EnsureVisible();
                        }
                    }
            }));
        }
        /// <summary>
        /// Only an exact Return or Escape matches, since KeyData includes modifiers. Each key is
        /// honoured only while its button is enabled, so the keyboard cannot bypass the locking
        /// done by LaunchProcess.
        /// </summary>
        private void FormTemplatedEntitiesManager_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                if (this.Form.btnOk.Enabled)
                    FormTemplatedEntities_btnOk_Click(this.Form.btnOk, new System.EventArgs());
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (this.Form.btnCancel.Enabled)
                    FormTemplatedEntitiesManager_btnCancel_Click(this.Form.btnCancel, new System.EventArgs());
            }
        }
        /// <summary>
        /// Loading starts once, when the form is first displayed.
        /// </summary>
        private void FormTemplatedEntities_Shown(object sender, EventArgs e)
        {
            LaunchProcess(ProcessType.Loading);
        }
        private void DisplayLoading()
        {
            this.Form.tvTemplatedEntities.Visible = false;
        }
        /// <summary>
        /// Every check change recomputes whether Ok can be pressed.
        /// </summary>
        private void FormTemplatedEntities_tvTemplatedEntities_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            CheckNodes();
        }
        /// <summary>
        /// These three buttons do nothing on an empty tree.
        /// </summary>
        private void FormTemplatedEntities_btnAll_Click(object sender, EventArgs e)
        {
            if (this.Form.tvTemplatedEntities.Nodes.Count > 0)
                SetNodes(this.Form.tvTemplatedEntities.Nodes, true);
        }
        private void FormTemplatedEntities_btnNone_Click(object sender, EventArgs e)
        {
            if (this.Form.tvTemplatedEntities.Nodes.Count > 0)
                SetNodes(this.Form.tvTemplatedEntities.Nodes, false);
        }
        private void FormTemplatedEntities_btnInvers_Click(object sender, EventArgs e)
        {
            if (this.Form.tvTemplatedEntities.Nodes.Count > 0)
                InversNodes(this.Form.tvTemplatedEntities.Nodes);
        }
        /// <summary>
        /// Collects checked nodes at every depth in depth-first order, each parent before its
        /// children, including checked nodes whose checkbox is hidden.
        /// </summary>
        protected List<Node> GetCheckedNodes(NodeCollection nodes)
        {
            var newNodes = new List<Node>();
            SearchCheckedNodes(nodes, newNodes);
            return newNodes;
        }
        private void SearchCheckedNodes(NodeCollection nodes, List<Node> newNodes)
        {
            foreach (Node node in nodes)
            {
                if (node.Checked)
                {
                    newNodes.Add(node);
                }
                if (node.Nodes.Count > 0)
                    SearchCheckedNodes(node.Nodes, newNodes);
            }
        }
        /// <summary>
        /// Changes only nodes with a visible checkbox but always descends, so checkable children
        /// under a checkbox-less parent are still reached.
        /// </summary>
        private void SetNodes(NodeCollection nodes, bool check)
        {
            foreach (Node node in nodes)
            {
                if (node.CheckBoxVisible)
                {
                    node.Checked = check;
                }
                if (node.Nodes.Count > 0)
                    SetNodes(node.Nodes, check);
            }
        }
        /// <summary>
        /// Flips each visible checkbox independently, so a mixed selection becomes its complement
        /// rather than all checked or all unchecked.
        /// </summary>
        private void InversNodes(NodeCollection nodes)
        {
            foreach (Node node in nodes)
            {
                if (node.CheckBoxVisible)
                {
                    node.Checked = !node.Checked;
                }
                if (node.Nodes.Count > 0)
                    InversNodes(node.Nodes);
            }
        }
        #region UnHandle/Handle
        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents. Removing with a new
        /// delegate works because delegates compare by target and method, so the two lists must
        /// stay in step.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnOk.Click += new EventHandler(FormTemplatedEntities_btnOk_Click);
            this.Form.btnAll.Click += new EventHandler(FormTemplatedEntities_btnAll_Click);
            this.Form.btnNone.Click += new EventHandler(FormTemplatedEntities_btnNone_Click);
            this.Form.btnInvers.Click += new EventHandler(FormTemplatedEntities_btnInvers_Click);
            this.Form.tvTemplatedEntities.AfterCheck += new AdvTreeCellEventHandler(FormTemplatedEntities_tvTemplatedEntities_AfterCheck);
            this.Form.btnCancel.Click += new EventHandler(FormTemplatedEntitiesManager_btnCancel_Click);
            this.Form.KeyDown += new System.Windows.Forms.KeyEventHandler(FormTemplatedEntitiesManager_KeyDown);
            this.Form.Shown += new EventHandler(FormTemplatedEntities_Shown);
            this.Form.bgwProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(FormTemplatedEntitiesManager_bgwProcess_DoWork);
            this.Form.bgwProcess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(FormTemplatedEntitiesManager_bgwProcess_RunWorkerCompleted);
            this.Form.bgwProcess.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(FormTemplatedEntitiesManager_bgwProcess_ProgressChanged);
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnOk.Click -= new EventHandler(FormTemplatedEntities_btnOk_Click);
            this.Form.btnAll.Click -= new EventHandler(FormTemplatedEntities_btnAll_Click);
            this.Form.btnNone.Click -= new EventHandler(FormTemplatedEntities_btnNone_Click);
            this.Form.btnInvers.Click -= new EventHandler(FormTemplatedEntities_btnInvers_Click);
            this.Form.tvTemplatedEntities.AfterCheck -= new AdvTreeCellEventHandler(FormTemplatedEntities_tvTemplatedEntities_AfterCheck);
            this.Form.btnCancel.Click -= new EventHandler(FormTemplatedEntitiesManager_btnCancel_Click);
            this.Form.KeyDown -= new System.Windows.Forms.KeyEventHandler(FormTemplatedEntitiesManager_KeyDown);
            this.Form.Shown -= new EventHandler(FormTemplatedEntities_Shown);
            this.Form.bgwProcess.DoWork -= new System.ComponentModel.DoWorkEventHandler(FormTemplatedEntitiesManager_bgwProcess_DoWork);
            this.Form.bgwProcess.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(FormTemplatedEntitiesManager_bgwProcess_RunWorkerCompleted);
            this.Form.bgwProcess.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(FormTemplatedEntitiesManager_bgwProcess_ProgressChanged);
        }
        #endregion

        #region Load and Save in parameters.xml
        #region Public
        public override void Load()
        {
            base.Load();
        }
        #endregion
        #endregion
        protected override void Trad()
        {
            base.Trad();
            // Translates the title by using the form's current text as the lookup word.
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }
        public override void Dispose()
        {
            base.Dispose();
        }
        #endregion
        #region Enums
        /// <summary>
        /// Passed as the worker argument and echoed back as its result, which selects the branch in
        /// DoWork and in RunWorkerCompleted.
        /// </summary>
        protected enum ProcessType
        {
            Loading = 0,
            Saving = 1
        }
        #endregion
    }
}
