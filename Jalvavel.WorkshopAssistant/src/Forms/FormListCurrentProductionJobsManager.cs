/*
 * Shows an employee's current production jobs in a grid and lets the user stop or cancel the jobs
 * ticked there. The constructor sets up the grid: it builds an employee job table from the
 * checking jobs and feedback detail rows, adds columns chosen by production entity type, binds the
 * table, and starts a timer that advances the time of jobs in progress. Stop and cancel both
 * gather the IDs of the checked rows, collapse those trackings, and then stop or cancel each one.
 * Stop also first writes the detail quantities back to the database, one job at a time. Enter or
 * Escape closes the form the same way the quit button does.
 */
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Plm;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Form manager that also exposes the SimpleManagedForm members (Name, CanShowForm, GetForm) so
    /// a caller can decide whether to show the form.
    /// </summary>
    internal sealed class FormListCurrentProductionJobsManager : FormManager<FormListCurrentProductionJobs>, SimpleManagedForm
    {
        #region fiels

        /// <summary>
        /// Employee passed on to the factory calls that stop and cancel tracking.
        /// </summary>
        private int employeeId;
        /// <summary>
        /// Selects which order, order line or checking columns BuiltColumns adds.
        /// </summary>
        private ProductionEntityType productionEntityType;
        /// <summary>
        /// Grid data source; the timer, stop and cancel handlers all read and change these rows.
        /// </summary>
        private EmployeeJob_Table employesJobs;
        /// <summary>
        /// The constructor replaces this initial empty table with the caller's table.
        /// </summary>
        private CheckingProductionJob_Table checkingJobs = new CheckingProductionJob_Table();
        /// <summary>
        /// Feedback detail rows; stopping uses them to match detail rows by CHJ_ID and PCS_ID and
        /// hands them to StopTrackingWithTime.
        /// </summary>
        private List<View_Feedback_Man.View_Feedback_Man_Row> checkingDetails = new List<View_Feedback_Man.View_Feedback_Man_Row>();
        /// <summary>
        /// Set once by the constructor and only read afterwards.
        /// </summary>
        private bool canShowForm;

        #endregion fiels

        #region Constructor

        /// <summary>
        /// Everything happens here before the form is shown; the detail rows are adjusted before
        /// the job table is built from them.
        /// </summary>
        public FormListCurrentProductionJobsManager(int employeeId, ProductionEntityType productionEntityType,
            CheckingProductionJob_Table checkingProductionJobTable, List<View_Feedback_Man.View_Feedback_Man_Row> checkingDetailRows)
        {
            this.employeeId = employeeId;
            this.productionEntityType = productionEntityType;
            checkingJobs = checkingProductionJobTable;

            // Seeds each row's partial quantity from CHJ_QTY, with 0 when it does not convert; for
            // example, CHJ_QTY "12" gives 12.
            foreach (var item in checkingDetailRows)
            {
                item.PartialProductionQuantity = item.CHJ_QTY.ToInt32(0);
            }
            checkingDetails = checkingDetailRows;

            // The job table receives the same adjusted detail rows that are kept in
            // checkingDetails.
            this.employesJobs = new EmployeeJob_Table(employeeId, productionEntityType, checkingProductionJobTable, checkingDetailRows);
            // BuiltColumns sets EditGrid back to true, so the grid ends up editable once the
            // columns are built.
            this.Form.dgvProductionJobs.EditGrid = false;
            BuiltColumns();
            // Columns exist before binding, so each DataPropertyName maps onto the job table.
            this.Form.bsProductionJobs.DataSource = this.employesJobs;
            this.Form.timer.Start();
            // With no checking jobs the form reports that it should not be shown; the timer has
            // still been started.
            CanShowForm = checkingProductionJobTable.Any();
        }
        #endregion Constructor

        #region Form Manager methods

        /// <summary>
        /// Uses each control's current text as the translation key, so it must run before that text
        /// is replaced.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
            Form.btnQuit.Text = Traduction.TradWord(Form.btnQuit.Text);
            Form.btnStopChecking.Text = Traduction.TradWord(Form.btnStopChecking.Text);
            Form.btnCancelChecking.Text = Traduction.TradWord(Form.btnCancelChecking.Text);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Every handler attached here is detached in UnhandleEvents; the two lists must stay in
        /// step.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.KeyDown += form_KeyDown;
            Form.btnStopChecking.Click += btnStopChecking_Click;
            Form.btnCancelChecking.Click += btnCancelChecking_Click;
            Form.btnQuit.Click += btnQuit_Click;
            Form.timer.Tick += timer_Tick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.KeyDown -= form_KeyDown;
            Form.btnStopChecking.Click -= btnStopChecking_Click;
            Form.btnCancelChecking.Click -= btnCancelChecking_Click;
            Form.btnQuit.Click -= btnQuit_Click;
            Form.timer.Tick -= timer_Tick;
        }

        #endregion Form Manager methods

        #region Private methods

        /// <summary>
        /// Columns are added in display order. All the frozen ones come first, since frozen columns
        /// must stay on the left.
        /// </summary>
        private void BuiltColumns()
        {
            this.Form.dgvProductionJobs.EditGrid = true;
            // Checkbox bound to JOB_SELECT; stop and cancel act only on rows whose value is
            // CheckState.Checked.
            var selectedColumn = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            {
                selectedColumn.Name = "colSelect";
                selectedColumn.HeaderText = "";
                selectedColumn.DataPropertyName = "JOB_SELECT";
                selectedColumn.ReadOnly = false;
                selectedColumn.ThreeState = true;
                selectedColumn.Checked = false;
                selectedColumn.CheckState = CheckState.Unchecked;
                selectedColumn.CheckValueChecked = CheckState.Checked;
                selectedColumn.CheckValueIndeterminate = CheckState.Indeterminate;
                selectedColumn.CheckValueUnchecked = CheckState.Unchecked;
                selectedColumn.CheckBoxImageChecked = Form.ilChecBoxImages.Images["Check"];
                // A 1x1 blank bitmap makes the indeterminate state show as empty.
                selectedColumn.CheckBoxImageIndeterminate = new System.Drawing.Bitmap(1, 1);
                selectedColumn.CheckBoxImageUnChecked = Form.ilChecBoxImages.Images[Constants.ListChecckedEventBoxImage.Uncheck];
                selectedColumn.Width = 36;
                selectedColumn.Frozen = true;
            }

            this.Form.dgvProductionJobs.Columns.Add(selectedColumn);
            var jobIndex = SP_DataGridViewColumn.AddTextBoxColumn("");
            {
                jobIndex.HeaderText = Traduction.TradWord("chj_id");
                jobIndex.DataPropertyName = "chj_id";
                jobIndex.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                jobIndex.MinimumWidth = 50;
                jobIndex.Frozen = true;
            }
            this.Form.dgvProductionJobs.Columns.Add(jobIndex);

            // Rounded progress bar drawn from chj_qty.
            var prgQuantity = SP_DataGridViewColumn.AddImageColumn(Constants.ListButtonsTraduction.ProgressQty, SP_ImageColumnType.RoundedBar, true, true, true);
            prgQuantity.DataPropertyName = "chj_qty";
            prgQuantity.Frozen = true;
            this.Form.dgvProductionJobs.Columns.Add(prgQuantity);

            // Shows the running JOB_TIME that timer_Tick advances; a zero time shows as empty.
            var jobEditColumn = new ElnoRa.LongTimeSpanEditColumn();
            {
                jobEditColumn.HeaderText = Traduction.TradWord(Constants.HeaderColumnCaption.job);
                jobEditColumn.DataPropertyName = "JOB_TIME";
                jobEditColumn.Name = "colJobTime";
                jobEditColumn.IfZeroShowEmpty = true;
                jobEditColumn.Frozen = true;
            }

            this.Form.dgvProductionJobs.Columns.Add(jobEditColumn);
            var job = new ElnoRa.LongTimeSpanEditColumn();
            {
                job.HeaderText = Traduction.TradWord(Constants.HeaderColumnCaption.job);
                job.DataPropertyName = StringTable.Ma_Tbl.job_code;
                job.Name = StringTable.Ma_Tbl.job_code;
                job.IfZeroShowEmpty = true;
                job.Frozen = true;
            }

            this.Form.dgvProductionJobs.Columns.Add(job);

            var node = SP_DataGridViewColumn.AddNodeColumn();
            node.Frozen = true;
            node.IndentNextColumnText = true;
            this.Form.dgvProductionJobs.Columns.Add(node);

            var machine = SP_DataGridViewColumn.AddTextBoxColumn("mac_code", "mac_designation", true);
            {
                machine.DataPropertyName = "mac_code";
                machine.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                machine.MinimumWidth = 50;
            }
            this.Form.dgvProductionJobs.Columns.Add(machine);

            // Order line jobs get operation, order line, and planned and done quantity columns.
            if (productionEntityType == ProductionEntityType.PRODUCTIONORDERLINE)
            {
                var operation = SP_DataGridViewColumn.AddTextBoxColumn("ope_code", "ope_designation", true);
                {
                    operation.DataPropertyName = "ope_code";
                    operation.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    operation.MinimumWidth = 50;
                }

                this.Form.dgvProductionJobs.Columns.Add(operation);

                var orderLine = SP_DataGridViewColumn.AddTextBoxColumn("pol_code", "pol_designation", true);
                orderLine.DataPropertyName = "pol_reference";
                orderLine.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                orderLine.MinimumWidth = 50;
                this.Form.dgvProductionJobs.Columns.Add(orderLine);

                var orderLineQuantity = SP_DataGridViewColumn.AddTextBoxColumn("");
                orderLineQuantity.HeaderText = Traduction.TradWord("pol_qty");
                orderLineQuantity.DataPropertyName = "pol_qty";
                orderLineQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                orderLineQuantity.MinimumWidth = 50;
                this.Form.dgvProductionJobs.Columns.Add(orderLineQuantity);

                var orderLineDoneQuantity = SP_DataGridViewColumn.AddTextBoxColumn("");
                orderLineDoneQuantity.HeaderText = Traduction.TradWord("pol_done_qty");
                orderLineDoneQuantity.DataPropertyName = "pol_done_qty";
                orderLineDoneQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                orderLineDoneQuantity.MinimumWidth = 50;
                this.Form.dgvProductionJobs.Columns.Add(orderLineDoneQuantity);
            }

            // Production orders get order code with planned and done quantities.
            if (productionEntityType == ProductionEntityType.PRODUCTIONORDER)
            {
                var order = SP_DataGridViewColumn.AddTextBoxColumn("pdo_code", "pdo_designation", true);
                order.DataPropertyName = "pdo_code";
                order.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                order.MinimumWidth = 50;
                this.Form.dgvProductionJobs.Columns.Add(order);

                var orderQuantity = SP_DataGridViewColumn.AddTextBoxColumn("");
                orderQuantity.HeaderText = Traduction.TradWord("pdo_qty");
                orderQuantity.DataPropertyName = "pdo_qty";
                orderQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                orderQuantity.MinimumWidth = 50;
                this.Form.dgvProductionJobs.Columns.Add(orderQuantity);

                var orderDoneQuantity = SP_DataGridViewColumn.AddTextBoxColumn("");
                orderDoneQuantity.HeaderText = Traduction.TradWord("pdo_done_qty");
                orderDoneQuantity.DataPropertyName = "pdo_done_qty";
                orderDoneQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                orderDoneQuantity.MinimumWidth = 50;
                this.Form.dgvProductionJobs.Columns.Add(orderDoneQuantity);
            }

            // Checking jobs get the order code and the checking reference only.
            if (productionEntityType == ProductionEntityType.PRODUCTIONCHECKING)
            {
                var order = SP_DataGridViewColumn.AddTextBoxColumn("pdo_code", "pdo_designation", true);
                order.DataPropertyName = "pdo_code";
                order.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                order.MinimumWidth = 50;
                this.Form.dgvProductionJobs.Columns.Add(order);

                var checking = SP_DataGridViewColumn.AddTextBoxColumn("chk_code");
                checking.HeaderText = Traduction.TradWord("chk_reference");
                checking.DataPropertyName = "chk_reference";
                checking.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                checking.MinimumWidth = 50;
                this.Form.dgvProductionJobs.Columns.Add(checking);
            }

            var nomen = SP_DataGridViewColumn.AddTextBoxColumn(StringTable.Ma_Tbl.nom_code, StringTable.Ma_Tbl.nom_designationFra, true);
            {
                nomen.DataPropertyName = StringTable.Ma_Tbl.nom_code;
                nomen.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                nomen.MinimumWidth = 50;
            }
            this.Form.dgvProductionJobs.Columns.Add(nomen);

            var prdRef = SP_DataGridViewColumn.AddTextBoxColumn(StringTable.Ma_Tbl.cnf_reference, StringTable.Ma_Tbl.cnf_designationFra, true);
            {
                prdRef.DataPropertyName = StringTable.Ma_Tbl.cnf_reference;
                prdRef.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                prdRef.MinimumWidth = 50;
            }

            this.Form.dgvProductionJobs.Columns.Add(prdRef);

            var lot = SP_DataGridViewColumn.AddTextBoxColumn("lot_code", "lot_designation", true);
            lot.DataPropertyName = "lot_code";
            lot.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            lot.MinimumWidth = 50;
            this.Form.dgvProductionJobs.Columns.Add(lot);

            var productionOrderRef = SP_DataGridViewColumn.AddTextBoxColumn("");
            productionOrderRef.HeaderText = Traduction.TradWord(Constants.HeaderColumnCaption.pdoRef);
            productionOrderRef.DataPropertyName = "doc_reference";
            productionOrderRef.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            productionOrderRef.MinimumWidth = 50;
            this.Form.dgvProductionJobs.Columns.Add(productionOrderRef);
            var regQte = new SPTextBoxMesureColumn();
            regQte.HeaderText = Traduction.TradWord(Constants.HeaderColumnCaption.RegQte);
            regQte.DataPropertyName = "REG_QTY";
            regQte.Name = "regQte";

            // A non-zero Unit setting shows REG_QTY as time; zero shows it as a quantity.
            if ((ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Unit == 0 ? false : true))
                (regQte as SPTextBoxMesureColumn).Unite = Unite.TimeUnit;
            else
                (regQte as SPTextBoxMesureColumn).Unite = Unite.QuantityUnit;

            (regQte as SPTextBoxMesureColumn).AffichageUnite = true;
            (regQte as SPTextBoxMesureColumn).Type = MeasurementType.Unitaire;

            this.Form.dgvProductionJobs.Columns.Add(regQte);

            // Checking jobs have no remaining lot column; other types use the same time or
            // quantity unit rule as REG_QTY.
            if (productionEntityType != ProductionEntityType.PRODUCTIONCHECKING)
            {
                var remaLot = new SPTextBoxMesureColumn();
                remaLot.HeaderText = Traduction.TradWord(Constants.HeaderColumnCaption.LotQte);
                remaLot.DataPropertyName = "CHL_QTY";
                remaLot.Name = StringTable.Ma_Tbl.remaLot;
                if ((ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Unit == 0 ? false : true))
                    (remaLot as SPTextBoxMesureColumn).Unite = Unite.TimeUnit;
                else
                    (remaLot as SPTextBoxMesureColumn).Unite = Unite.QuantityUnit;

                (remaLot as SPTextBoxMesureColumn).AffichageUnite = true;
                (remaLot as SPTextBoxMesureColumn).Type = MeasurementType.Unitaire;

                this.Form.dgvProductionJobs.Columns.Add(remaLot);
            }

            // The only column left editable for input, bound to chd_qty.
            var quantityY = SP_DataGridViewColumn.AddTextBoxColumn("");
            quantityY.HeaderText = Traduction.TradWord(StringTable.Ma_Tbl.quantity_y);
            quantityY.DataPropertyName = "chd_qty";
            quantityY.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            quantityY.MinimumWidth = 50;
            quantityY.ReadOnly = false;
            this.Form.dgvProductionJobs.Columns.Add(quantityY);
        }

        /// <summary>
        /// Enter and Escape both close the form through the quit button.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                // Suppressing the key press stops it from also reaching the focused control, such
                // as the grid.
                e.SuppressKeyPress = true;
                e.Handled = true;
                Form.btnQuit.RaiseClick();
            }
        }


        /// <summary>
        /// Nothing happens unless the warning dialog returns OK.
        /// </summary>
        private void btnStopChecking_Click(object sender, EventArgs e)
        {
            var confirmAction = new FormConfirm("ResultStopConfirm", Constants.ListButtonsTraduction.StopCheckingConfrm,
            true, false, string.Empty, ConfirmMode.Warning) { StartPosition = FormStartPosition.CenterParent, Font = Form.Font };
            if (confirmAction.ShowDialog() == DialogResult.OK)
            {
                // IDs of the checked jobs, used for the single collapse call after the loop.
                var dicEmpJob = new HashSet<int>();
                // Pairs each job ID with its entered time in seconds for the per-job stop calls.
                var dicEmpJobTime = new HashSet<ValueTuple<int, double>>();
                foreach (EmployeeJob_Row job in employesJobs)
                {
                    // Stays 0 when no TimeSpan was entered; for example, an input of 00:01:30
                    // becomes 90.
                    double jobTimeSeconds = 0;
                    // Rows whose JOB_SELECT is unchecked or indeterminate are skipped.
                    if (((CheckState)job.JOB_SELECT) != CheckState.Checked)
                        continue;

                    dicEmpJob.Add(job.JOB_ID.ToInt32(0));

                    if (job.JOB_INPUT_TIME is TimeSpan)
                        jobTimeSeconds = ((TimeSpan)job.JOB_INPUT_TIME).TotalSeconds;

                    dicEmpJobTime.Add((job.JOB_ID.ToInt32(0), jobTimeSeconds));

                    // Each checked job saves its own detail rows in a separate database scope,
                    // before any tracking is stopped.
                    using (var mngr = new NormeLin.SP_Database())
                    {
                        // Loads the stored detail rows for this job so the manager can track and
                        // save them.
                        var checkingDet = CheckingProductionDetail_Factory.GetByJobId(job.JOB_ID.ToInt32(0));
                        mngr.Add(checkingDet);
                        // Copies each in-memory CHJ_QTY onto the stored row with the same PCS_ID;
                        // a PCS_ID with no stored row is skipped.
                        foreach (var det in this.checkingDetails.Where(det => det.CHJ_ID.ToInt32(0) == job.JOB_ID.ToInt32(0)))
                        {
                            var detailRow = checkingDet.FirstOrDefault(row => row.PCS_ID.ToInt32(0) == det.PCS_ID.ToInt32(0));
                            if (detailRow != null)
                                detailRow.CHD_QTY = det.CHJ_QTY.ToInt32(0);
                        }

                        // Saves only this job's detail rows.
                        mngr.Save();
                    }
                }
                // Collapses all the selected trackings at once, before any single job is stopped.
                EmployeeJob_Factory.CollapseTrackings(employesJobs, dicEmpJob);
                // Stops each job with its own entered seconds and the shared detail rows.
                foreach (var job in dicEmpJobTime)
                {
                    EmployeeJob_Factory.StopTrackingWithTime(employesJobs, job.Item1, employeeId, job.Item2, checkingDetails);
                }
            }
        }

        /// <summary>
        /// Unlike stop, this asks for confirmation only after checking that at least one row is
        /// selected.
        /// </summary>
        private void btnCancelChecking_Click(object sender, EventArgs e)
        {
            // Collects the IDs of rows whose JOB_SELECT is exactly Checked; an unparsable ID
            // becomes 0.
            HashSet<int> dicEmpJob = new HashSet<int>(employesJobs
                .Where(job => ((CheckState)job.JOB_SELECT) == CheckState.Checked)
                   .Select(job => job.JOB_ID.ToInt32(0)));

            // With no checked rows the method returns without showing any dialog.
            if (dicEmpJob.Any())
            {
                // The translated message takes the number of selected jobs as its first format
                // argument; for example, three checked rows insert 3.
                string msg = string.Format(Traduction.TradWord(Constants.ListButtonsTraduction.CancelChckMultiple), dicEmpJob.Count);
                if (new FormConfirm(msg, Constants.ListButtonsTraduction.CancelChckTite,
                false, false, string.Empty, ConfirmMode.Warning) { StartPosition = FormStartPosition.CenterParent, Font = Form.Font }.ShowDialog() == DialogResult.OK)
                {
                    // Same order as stop: collapse all the selected trackings, then cancel each
                    // job for this employee.
                    EmployeeJob_Factory.CollapseTrackings(employesJobs, dicEmpJob);
                    foreach (var item in dicEmpJob)
                        EmployeeJob_Factory.CancelTracking(employesJobs, item, employeeId);
                }
            }
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Each tick adds one second to every running job, so the bound time column updates.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // A null JOB_ID makes the comparison false, so rows with no ID or an ID of 0 or less
            // are skipped.
            foreach (EmployeeJob job in employesJobs.Where(job => job.JOB_ID?.ToInt32(0) > 0))
            {
                // Only jobs in progress advance; JOB_TIME must hold a boxed TimeSpan for the cast
                // to work.
                if ((CheckingState)job.JOB_STATUS == CheckingState.InProgress)
                    job.JOB_TIME = ((TimeSpan)job.JOB_TIME) + TimeSpan.FromSeconds(1);
            }
        }
        #endregion Private methods

        #region Public methods

        /// <summary>
        /// Reports the form's own name as the manager name.
        /// </summary>
        public string Name => Form.Name;

        /// <summary>
        /// True when the checking table passed to the constructor had at least one row.
        /// </summary>
        public bool CanShowForm
        {
            get => canShowForm;
            private set => canShowForm = value;
        }
        /// <summary>
        /// Return the manager form
        /// </summary>
        public System.Windows.Forms.Form GetForm() => Form;

        #endregion Public methods
    }
}
