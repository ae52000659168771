/*
 * Builds a read-only list of partially produced jobs for one process step, with one grid row per
 * production run showing the job's ordinal, the employee name, the quantity and the elapsed time.
 * The constructor filters the supplied job table, looks up each run's employee among the company's
 * employees and binds the rows to the grid. CanShowForm tells the caller whether any job matched.
 * The base overrides set translated captions and make Return, Escape and the Ok button close the
 * form.
 */
namespace Jalvavel.WorkshopAssistant.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.Feedback;
    using NormeLin.Base.Employee;
    using Jalvavel.Forms;

    internal sealed class FormListPartialProductionJobManager : FormManager<FormListPartialProductionJob>, SimpleManagedForm
    {
        public string Name { get { return Form.Name; } }
        private bool _canShowForm;
        public bool CanShowForm { get { return this._canShowForm; } private set { this._canShowForm = value; } }

        public FormListPartialProductionJobManager(CheckingProductionJob_Table partialProductionJobTable, int PCS_ID, int KEYRI_ID, int KEYDI_ID, int PREASSI_ID, int cpyId, bool wsGuidDetail)
        {
            int _PCS_ID = PCS_ID;
            int _KEYDI_ID = KEYDI_ID;
            int _KEYRI_ID = KEYRI_ID;
            int _PREASSI_ID = PREASSI_ID;
            // Editing is turned off and the columns are built before any data is bound.
            this.Form.dgvEmployee.EditGrid = false;
            this.PrepareDataGridView();
            var result = new List<FormListPartialProductionJobManager.Data>();
            var employeeTable = Employee_Factory.GetByCpyId(cpyId);
            // Jobs are numbered from 1 in filter order, so every run of the same job shares one
            // ordinal.
            int jobNumber = 1;
            List<CheckingProductionJob_Row> partialPJ = null;
            // A job must have a detail row with this PCS_ID. When wsGuidDetail is false and
            // KEYDI_ID is positive, it also needs a guid row matching all four ids, with a null
            // PREASSI_ID compared as 0. For example, KEYDI_ID 0 takes the looser filter whatever
            // the other ids are.
            if (!wsGuidDetail && _KEYDI_ID > 0)
            {
                partialPJ = partialProductionJobTable.Where(job => job.GetCheckingProductionDetailTable().Any(d => d.PCS_ID.ToInt32(0) == _PCS_ID) && job.CheckingProductionGuidTable.Any(r => r.PCS_ID.ToInt32(0) == _PCS_ID && r.KEYDI_ID.ToInt32(0) == _KEYDI_ID
                && r.KEYRI_ID.ToInt32(0) == _KEYRI_ID
                && (r.PREASSI_ID ?? 0).ToInt32(0) == _PREASSI_ID)).ToList();
            }
            else
            {
                partialPJ = partialProductionJobTable.Where(job => job.GetCheckingProductionDetailTable().Any(d => d.PCS_ID.ToInt32(0) == _PCS_ID)).ToList();
            }
            foreach (var job in partialPJ)
            {
                foreach (var cp in job.CheckingProductionTable)
                {
                    // An employee row with no match in the company's employee table, such as a
                    // run recorded by an employee outside cpyId, is listed with an empty name.
                    var employee = employeeTable.FirstOrDefault(m => m.EMP_ID.ToInt32(0) == cp.EMP_ID.ToInt32(0));
                    var data = new FormListPartialProductionJobManager.Data
                    {
                        FULL_NAME = employee != null ? employee.FULL_NAME : string.Empty,
                        JOB_NUMBER = jobNumber,
                        QUANTITY = CheckingProductionDetail_Factory.GetByJobId(job.CHJ_ID.ToInt32(0)).GetFirst().CHD_QTY.ToInt32(0),
                        TIME = cp.CHP_DAT_FIN.ToDateTime(true) - cp.CHP_DAT_DEB.ToDateTime(true)
                    };
                    result.Add(data);
                }
                // The counter advances for every matching job, so a job with no runs still uses up
                // a number and leaves a gap in the grid.
                jobNumber++;
            }
            // The counter ends at one more than the number of matching jobs, so two matches leave
            // it at 3. The form is allowed to show whenever at least one job matched, even if that
            // job has no runs.
            this.CanShowForm = jobNumber > 1;
            this.Form.dgvEmployee.DataSource = result;
        }

        /// <summary>
        /// These are the row objects bound to the grid. The grid columns are created with the names
        /// of these properties.
        /// </summary>
        private class Data
        {
            public int EMP_ID { get; set; }
            public int JOB_NUMBER { get; set; }
            public string FULL_NAME { get; set; }
            public int QUANTITY { get; set; }
            public TimeSpan TIME { get; set; }
        }

        /// <summary>
        /// The columns are created in one order but added as Job, Employee, Quantity, Time, and the
        /// order they are added in is the display order. Only the employee column gets the wider
        /// 300 minimum width.
        /// </summary>
        private void PrepareDataGridView()
        {
            var c_PartiallyProductedTime = SP_DataGridViewColumn.AddTextBoxColumn("TIME", "", true);
            c_PartiallyProductedTime.HeaderText = Traduction.TradWord("Durée production");
            c_PartiallyProductedTime.MinimumWidth = 50;
            c_PartiallyProductedTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            var c_PartiallyProductedQuantity = SP_DataGridViewColumn.AddTextBoxColumn("QUANTITY", "", true);
            c_PartiallyProductedQuantity.HeaderText = Traduction.TradWord("Quantité");
            c_PartiallyProductedQuantity.MinimumWidth = 50;
            c_PartiallyProductedQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            var c_PartiallyProductedEmployee = SP_DataGridViewColumn.AddTextBoxColumn("FULL_NAME", "", true);
            c_PartiallyProductedEmployee.HeaderText = Traduction.TradWord("Employé");
            c_PartiallyProductedEmployee.MinimumWidth = 300;
            c_PartiallyProductedEmployee.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            var c_Job = SP_DataGridViewColumn.AddTextBoxColumn("JOB_NUMBER", "", true);
            c_Job.HeaderText = Traduction.TradWord("Job");
            c_Job.MinimumWidth = 50;
            c_Job.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Form.dgvEmployee.Columns.Add(c_Job);
            this.Form.dgvEmployee.Columns.Add(c_PartiallyProductedEmployee);
            this.Form.dgvEmployee.Columns.Add(c_PartiallyProductedQuantity);
            this.Form.dgvEmployee.Columns.Add(c_PartiallyProductedTime);
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord("Travaux productions en cours");
            this.Form.btnOk.Text = Traduction.TradWord("Ok");
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.KeyDown += new KeyEventHandler(this.FormListPartialProductionJobInfoManager_KeyDown);
            this.Form.btnOk.Click += new EventHandler(btnOk_Click);
        }

        /// <summary>
        /// This removes the handlers added in HandleEvents. A new delegate for the same method and
        /// target compares equal, so the removal matches the handler that was added.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.KeyDown -= new KeyEventHandler(this.FormListPartialProductionJobInfoManager_KeyDown);
            this.Form.btnOk.Click -= new EventHandler(btnOk_Click);
        }

        public System.Windows.Forms.Form GetForm()
        {
            return this.Form;
        }

        /// <summary>
        /// Return and Escape both go through the Ok button's click, so each closes the form the
        /// same way. Suppressing the key press keeps the key from reaching the focused control.
        /// </summary>
        void FormListPartialProductionJobInfoManager_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                this.Form.btnOk.RaiseClick();
            }
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
