/*
 * Lets the user check fabrication jobs or nestings in a tree and collects their ids when the
 * dialog is confirmed. Which kind is listed depends on which of two combo items is selected. Rows
 * are fetched on a BackgroundWorker when the form is first shown and again on each mode change,
 * with the mode passed as the worker argument. During a fetch the mode combo, OK and Cancel are
 * disabled, and they are re-enabled when the fetch finishes, whether or not it failed. OK copies
 * the id column matching the mode from each checked node's DataRow into SelectedElement.
 */
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin.Plm.Plan.PlanningProject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ElnoRa;
using DevComponents.DotNetBar;
using MessageBox = ElnoRa.MessageBox;
using ValvoNia.Base.Extensions;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Plan
{
    public sealed class FormProductionPlanningProjectBuilderManager : FormBaseDialogManager<FormProductionPlanningProjectBuilder>
    {
        /// <summary>
        /// Compares by reference against the two items built in Load, so it throws before Load runs
        /// or when neither item is selected.
        /// </summary>
        public MefBuilderMode Mode
        {
            get
            {
                if (Form.cbSelectMode.SelectedItem == _selectMefItem)
                    return MefBuilderMode.FabricationJob;
                if (Form.cbSelectMode.SelectedItem == _selectNestingItem)
                    return MefBuilderMode.Nesting;
                throw new InvalidOperationException("Unknow MefBuilderMode");
            }
        }

        /// <summary>
        /// Kept so Mode and the completion handler can find the selected mode by identity rather
        /// than by text, which is translated.
        /// </summary>
        private ComboBoxItem _selectMefItem;
        private ComboBoxItem _selectNestingItem;
        /// <summary>
        /// Null until OK succeeds, then rebuilt from scratch on each OK press.
        /// </summary>
        private HashSet<int> _selectedElement;
        /// <summary>
        /// Passed unchanged to both factory queries; stays -1 when the parameterless constructor is
        /// used.
        /// </summary>
        private int _selectedMefId = -1;

        public HashSet<int> SelectedElement
        {
            get { return _selectedElement; }
        }

        public FormProductionPlanningProjectBuilderManager()
        {
        }

        public FormProductionPlanningProjectBuilderManager(int selectedMefId)
        {
            _selectedMefId = selectedMefId;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            //Load
            Form.Shown += FormOnShown;
            Form.bgwLoadData.DoWork += bgwLoadData_DoWork;
            Form.bgwLoadData.RunWorkerCompleted += bgwLoadData_RunWorkerCompleted;

            ((Control)Form).KeyDown += FormOnKeyDown;

            //Buttons
            Form.btnSelectAll.Click += BtnSelectAllOnClick;
            Form.btnSelectionInvert.Click += BtnSelectionInvertOnClick;
            Form.btnUnselectAll.Click += BtnUnselectAllOnClick;

            Form.btnOk.Click += BtnOkOnClick;
            Form.btnCancel.Click += BtnCancelOnClick;

            Form.cbSelectMode.SelectedIndexChanged += CbSelectModeOnSelectedIndexChanged;
        }

        /// <summary>
        /// Detaches exactly the handlers attached in HandleEvents so the form holds no references
        /// to this manager.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.Shown -= FormOnShown;
            Form.bgwLoadData.DoWork -= bgwLoadData_DoWork;
            Form.bgwLoadData.RunWorkerCompleted -= bgwLoadData_RunWorkerCompleted;
            ((Control)Form).KeyDown -= FormOnKeyDown;

            Form.btnCancel.Click -= BtnCancelOnClick;
            Form.btnOk.Click -= BtnOkOnClick;
            Form.btnSelectAll.Click -= BtnSelectAllOnClick;
            Form.btnUnselectAll.Click -= BtnUnselectAllOnClick;
            Form.btnSelectionInvert.Click -= BtnSelectionInvertOnClick;
            Form.cbSelectMode.SelectedIndexChanged -= CbSelectModeOnSelectedIndexChanged;
        }

        protected override void Trad()
        {
            base.Trad();
            ((Control)Form).Text = ((Control)Form).Text.TradWord();
        }

        /// <summary>
        /// The items must be in the combo before anything reads Mode, and selecting the Fabrication
        /// Job item makes it the starting mode.
        /// </summary>
        public override void Load()
        {
            _selectMefItem = new ComboBoxItem { Name = "cbiMef", Text = "Fabrication Job".TradWord() };
            _selectNestingItem = new ComboBoxItem { Name = "cbiNesting", Text = "Nesting".TradWord() };
            Form.cbSelectMode.Items.Add(_selectMefItem);
            Form.cbSelectMode.Items.Add(_selectNestingItem);

            Form.cbSelectMode.SelectedItem = _selectMefItem;

            // Ties the contract column to the same setting that decides whether the completion
            // handler fills the contract cell.
            Form.chContracts.Visible = Param.Contract;

            base.Load();
        }

        private void FormOnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel handler, whose Enabled check makes it do nothing
            // while a fetch is running.
            if (e.KeyData == Keys.Escape)
                Form.btnCancel.RaiseClick();
        }

        private void FormOnShown(object sender, EventArgs e)
        {
            // The first fetch waits until the form is on screen so the wait animation can be seen.
            LoadData();
        }

        private void BtnOkOnClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            try
            {
                // OK is disabled during a fetch, so ids are never read from a tree that is still
                // being filled.
                if (Form.btnOk.Enabled)
                {
                    _selectedElement = new HashSet<int>();
                    // Only top-level nodes are visited, and the completion handler adds nodes only
                    // at that level.
                    foreach (Node node in Form.tvData.Nodes)
                    {
                        if (node.Checked)
                        {
                            var dataRow = node.DataKey as DataRow;
                            // The combo is locked during a fetch, so the current mode always
                            // matches the rows in the tree.
                            var mode = Mode;
                            switch (mode)
                            {
                                case MefBuilderMode.FabricationJob:
                                    // Two checked rows that both hold MefId 5 give a single entry,
                                    // because the result is a set.
                                    _selectedElement.Add(dataRow["MefId"].ToInt32());
                                    break;
                                case MefBuilderMode.Nesting:
                                    _selectedElement.Add(dataRow["NestingId"].ToInt32());
                                    break;
                                default:
                                    throw new InvalidOperationException("Mode unknow");
                            }
                        }
                    }
                    // Setting DialogResult on a modal form closes it, so callers read
                    // SelectedElement after ShowDialog returns OK.
                    Form.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
                // Any ids already added stay in _selectedElement, but the caller gets Cancel.
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void BtnCancelOnClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            try
            {
                if (Form.btnCancel.Enabled)
                    Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void BtnSelectAllOnClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnSelectAll);
            try
            {
                Form.tvData.BeginUpdate();
                foreach (Node node in Form.tvData.Nodes)
                    node.Checked = true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            // Called outside the try so the tree resumes drawing even after an error.
            Form.tvData.EndUpdate();
        }

        private void BtnUnselectAllOnClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnUnselectAll);
            try
            {
                Form.tvData.BeginUpdate();
                foreach (Node node in Form.tvData.Nodes)
                    node.Checked = false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            Form.tvData.EndUpdate();
        }

        private void BtnSelectionInvertOnClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnSelectionInvert);
            try
            {
                Form.tvData.BeginUpdate();
                // Flips each node on its own, so 2 checked out of 5 becomes 3 checked.
                foreach (Node node in Form.tvData.Nodes)
                    node.Checked = !node.Checked;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            Form.tvData.EndUpdate();
        }

        private void CbSelectModeOnSelectedIndexChanged(object sender, EventArgs e)
        {
            // If a fetch is already running, LoadData ignores this change.
            LoadData();
        }

        /// <summary>
        /// Runs on the worker thread and reads the mode only from the argument, so it never touches
        /// form controls.
        /// </summary>
        private void bgwLoadData_DoWork(object sender, DoWorkEventArgs e)
        {
            var mode = (MefBuilderMode)e.Argument;
            switch (mode)
            {
                case MefBuilderMode.FabricationJob:
                    // Both queries are scoped to the current company and to the id given to the
                    // constructor.
                    e.Result = PlanningProject_Factory.GetMefForFormProductionPlanningProjectBuilder(ValvoNia.Base.CurrentCompany.ID, _selectedMefId);
                    break;
                case MefBuilderMode.Nesting:
                    e.Result = PlanningProject_Factory.GetNestingForFormProductionPlanningProjectBuilder(ValvoNia.Base.CurrentCompany.ID, _selectedMefId);
                    break;
                default:
                    throw new InvalidOperationException("Mode unknow");
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, here the UI thread, so
        /// controls can be updated directly.
        /// </summary>
        private void bgwLoadData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error);
            }
            else
            {
                var dataTable = e.Result as DataTable;
                Form.tvData.BeginUpdate();
                try
                {
                    // Old rows are removed first, so switching mode replaces the list instead of
                    // appending to it.
                    Form.tvData.Nodes.Clear();
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // Every node gets four cells in column order: Code, CodeNE or blank,
                        // DateMef, and Contrat or blank; the blanks keep later cells under the
                        // right headers.
                        var node = new Node();
                        // The row is kept on the node so OK can read the id column later.
                        node.DataKey = dr;
                        node.CheckBoxVisible = true;
                        node.Checked = false;
                        node.Cells.Add(new Cell(dr["Code"].ToStringValue(null)));
                        // Reads the combo, which is safe because it stays locked until this
                        // handler re-enables it below.
                        if (Form.cbSelectMode.SelectedItem == _selectNestingItem)
                            node.Cells.Add(new Cell(dr["CodeNE"].ToStringValue(null)));
                        else
                            node.Cells.Add(new Cell());
                        node.Cells.Add(new Cell(dr["DateMef"].ToStringValue(null)));
                        if (Param.Contract)
                            node.Cells.Add(new Cell(dr["Contrat"].ToStringValue(null)));
                        else
                            node.Cells.Add(new Cell());
                        Form.tvData.Nodes.Add(node);
                    }
                }
                catch (Exception exception)
                {
                    // After a failure partway through, the tree is emptied rather than left half
                    // filled.
                    Form.tvData.Nodes.Clear();
                    MessageBox.Show(exception);
                }
                Form.tvData.EndUpdate();
            }
            // Runs on both the error path and the success path, so the dialog is never left
            // locked.
            Form.cbSelectMode.Enabled = true;
            Form.btnOk.Enabled = true;
            Form.btnCancel.Enabled = true;
            Form.tvData.EnableWaitAnim = false;
        }

        private void LoadData()
        {
            // Starting a busy worker would throw, so a request made during a running fetch is
            // dropped.
            if (!Form.bgwLoadData.IsBusy)
            {
                var selectedMode = Mode;
                Form.tvData.EnableWaitAnim = true;
                Form.btnOk.Enabled = false;
                Form.cbSelectMode.Enabled = false;
                Form.btnCancel.Enabled = false;
                // The nesting column header is shown only when nesting rows, which fill that
                // column, are loaded.
                Form.chNesting.Visible = selectedMode == MefBuilderMode.Nesting;
                // The mode is captured here on the UI thread and handed to DoWork as e.Argument.
                Form.bgwLoadData.RunWorkerAsync(selectedMode);
            }
        }
    }
}
