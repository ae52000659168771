/*
 * Builds a dialog that lists, as grid rows, the check runs of the production jobs that have a
 * detail row for one PCS_ID, with an optional narrower match on the KEYDI, KEYRI and PreAssi ids.
 * The constructor does all the work: it filters the jobs, turns each job's check rows into one
 * grid row each under a shared job number, and fills in employee names from the company's employee
 * table. CanShowForm is set only at the end of the constructor. The event hooks let Enter, Escape
 * or the OK button close the dialog.
 */
#pragma warning disable CS8321

using Jalvavel.Forms;
using NormeLin.Base.Employee;
using NormeLin.Plm.Feedback;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.Properties;
using static ValvoNia.Base.Traduction;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed class FormListCheckingProductionJobManager: FormManager<FormListCheckingProductionJob>, SimpleManagedForm
    {
        /// <summary>
        /// Written only by the constructor, through the private setter of CanShowForm.
        /// </summary>
        private bool _canShowForm;

        #region SimpleManagedForm

        /// <summary>
        /// Return a string containg name of the form
        /// </summary>
        public string Name => Form.Name;


        // Returns TRUE if there is some form to show
        public bool CanShowForm
        {
            get { return _canShowForm; }
            private set { _canShowForm = value; }
        }
        #endregion

        #region Class

        /// <summary>
        /// pcsId is always required. keyriId and keydiId enable the stricter filter only when both
        /// are positive, and preAssiId is used only in that case.
        /// </summary>
        public FormListCheckingProductionJobManager(
            CheckingProductionJob_Table checkingProductionJobTable,
            int pcsId,
            int keyriId,
            int keydiId,
            int preAssiId, int cpyId)
        {
            Form.dgvEmployee.EditGrid = false;
            InitColumn();

            List<CC_Employee> bsourcer = new List<CC_Employee>();

            // Loaded once and searched for both the name of each check row's employee and the name
            // of the job's pending employee.
            Employee_Table employeeTable = NormeLin.Base.Employee.Employee_Factory.GetByCpyId(cpyId);

            // Numbering starts at 1 and goes up once per job that passes the filter, whether or
            // not that job has check rows.
            var job_number = 1;

            //Filter by KEYDI_ID & KEYRI_ID & PreAssi_ID
            List<CheckingProductionJob_Row> list = new List<CheckingProductionJob_Row>();

            // If either id is zero or negative, the else branch keeps every job with a matching
            // detail row and ignores preAssiId.
            if (keydiId > 0 && keyriId > 0)
            {
                foreach (CheckingProductionJob_Row job in checkingProductionJobTable)
                {
                    bool hasDetail = false;
                    foreach (CheckingProductionDetail_Row detail in job.GetCheckingProductionDetailTable())
                    {
                        if (detail.PCS_ID.ToInt32(0) == pcsId)
                        {
                            hasDetail = true;
                            break;
                        }                            
                    }

                    if (hasDetail)
                    {
                        bool hasValeur = false;
                        foreach (CheckingProductionGuid_Row item in job.CheckingProductionGuidTable)
                        {
                            // A job is kept only if a single guid row matches pcsId, keydiId and
                            // keyriId together. Separate rows that each match one id are not
                            // enough.
                            if(item.PCS_ID.ToInt32(0) == pcsId && item.KEYDI_ID.ToInt32(0) == keydiId && item.KEYRI_ID.ToInt32(0) == keyriId)
                            {
                                // A null PREASSI_ID is replaced by 0 before the comparison, so
                                // preAssiId 0 matches guid rows that have no PreAssi value.
                                if (((object)item.PREASSI_ID ?? 0).ToInt32(0) == preAssiId)
                                {
                                    hasValeur = true;
                                    break;
                                }
                            }
                            
                        }

                        if (hasDetail && hasValeur)
                        {
                            list.Add(job);
                        }                         
                    }
                }
            } else
            {
                list = checkingProductionJobTable.Where(job => job.GetCheckingProductionDetailTable().Any(d => d.PCS_ID.ToInt32(0) == pcsId)).ToList();
            }

            // Every check row of a job gets the same JOB_NUMBER. With two kept jobs holding three
            // and one check rows, the rows are numbered 1, 1, 1, 2.
            foreach (CheckingProductionJob_Row job in list)
            {
                foreach (CheckingProduction_Row cp in job.CheckingProductionTable)
                {
                    // A check row whose employee is not in the company's employee table, such as
                    // a run recorded by an employee outside cpyId, is listed with an empty name.
                    var bv = employeeTable.FirstOrDefault(m => m.EMP_ID.ToInt32(0) == cp.EMP_ID.ToInt32(0));

                    CC_Employee ccemp = new CC_Employee();
                    ccemp.FULL_NAME = bv != null ? bv.FULL_NAME : string.Empty;
                    ccemp.JOB_NUMBER = job_number;
                    // The text depends on whether the check row has an end date. A missing date
                    // uses the same word key as a job with no employee.
                    if (cp.CHP_DAT_FIN.IsNullOrDbNull()) { ccemp.FINISHED = TradWord("정시"); }
                    else { ccemp.FINISHED = TradWord("ioagheoigheig"); }

                    // A job with no employee gets the translated word. A job whose employee is not
                    // in employeeTable gets an empty string.
                    if (job.EMP_ID.IsNullOrDbNull()) { ccemp.PENDING = TradWord("정시"); }
                    else { ccemp.PENDING = employeeTable.FirstOrDefault(m => m.EMP_ID.ToInt32(0) == job.EMP_ID.ToInt32(0))?.FULL_NAME ?? string.Empty; }
                    bsourcer.Add(ccemp);
                }
                job_number++;
            }
            // With two kept jobs, job_number ends at 3 and the form can show. It is true even when
            // the kept jobs have no check rows and the grid is empty.
            CanShowForm = job_number > 1;
            Form.dgvEmployee.DataSource = bsourcer;
        }
        /// <summary>
        /// Adds four read-only text columns in a fixed order. The wider third column has a minimum
        /// width of 300.
        /// </summary>
        private void InitColumn()
        {
            DataGridViewTextBoxColumn column = SP_DataGridViewColumn.AddTextBoxColumn("dgvtxtLvgId", "", true);
            column.MinimumWidth = 50;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column.HeaderText = TradWord("Numb");
            Form.dgvEmployee.Columns.Add(column);

            DataGridViewTextBoxColumn column1 = SP_DataGridViewColumn.AddTextBoxColumn("dgvtxtEmp", "", true);
            column1.MinimumWidth = 50;
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column1.HeaderText = TradWord("Linedat");
            Form.dgvEmployee.Columns.Add(column1);

            DataGridViewTextBoxColumn column2 = SP_DataGridViewColumn.AddTextBoxColumn("dgvtxtEmpCmd", "00000", true);
            column2.MinimumWidth = 300;
            column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column2.HeaderText = TradWord("프린트");
            Form.dgvEmployee.Columns.Add(column2);

            DataGridViewTextBoxColumn column3 = SP_DataGridViewColumn.AddTextBoxColumn("dgvtxtPending", "", true);
            column3.MinimumWidth = 50;
            column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column3.HeaderText = TradWord("Pending");
            Form.dgvEmployee.Columns.Add(column3);
        }

        #endregion

        /// <summary>
        /// Runs the base translation first, then sets the button caption and the window title.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            Form.btnOk.Text = TradWord("InvalidFac");
            Form.Text = TradWord("Reweigh");
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Any handler attached here must be detached in UnhandleEvents. Otherwise repeated
        /// handling would run Ok_Click more than once per click.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();            
            Form.KeyDown += Form_KeyDown;
            Form.btnOk.Click += Ok_Click;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.KeyDown -= Form_KeyDown;
            Form.btnOk.Click -= Ok_Click;
        }

        public Form GetForm()
        {
            return Form;
        }
        
        /// <summary>
        /// Row model for the grid. EMP_ID is never assigned, so it keeps its default value.
        /// </summary>
        private class CC_Employee
        {
            public Int32 EMP_ID { get; set; }
            public Int32 JOB_NUMBER { get; set; }
            public string FULL_NAME { get; set; }
            public string FINISHED { get; set; }
            public string PENDING { get; set; }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape does the same as Enter and closes the dialog through the OK button.
            // Suppressing the key press stops it from also reaching the focused control.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape) //On Entrée or escape
            {
                Form.btnOk.RaiseClick();
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// OK only closes the form. The dialog changes no data.
        /// </summary>
        private void Ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
