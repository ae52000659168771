/*
 * Lets a user pick which running production job to join for a given part (pcsId), or start a new
 * one, and returns the choice through SelectedIdJob and the form's DialogResult. The constructor
 * fills two read-only grids: one lists the jobs whose details contain pcsId, with their status and
 * employees; the other lists the operations of the first such job. The user can choose with a
 * double-click, OK, Enter or Escape, or with barcodes typed between '*' characters. Operator
 * badges move the selection, and action codes press OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ElnoRa;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms;
using Jalvavel.RabbitMQ;
using ValvoNia.Base.Enums;

namespace Jalvavel.WorkshopAssistant.Forms
{
    sealed class FormUserProductionJoinManager : FormManager<FormUserProductionJoin>, SimpleManagedForm
    {
        /// <summary>
        /// Id of the chosen job, read through SelectedIdJob after the form closes; 0 means either
        /// the new-checking row or no single selected row.
        /// </summary>
        int selectedIdJob = 0;

        /// <summary>
        /// Employees of the company m_CpyId, loaded in CreateListCaseOf and used to turn production
        /// rows into names and badges.
        /// </summary>
        Employee_Table employeeTable;

        public string Name { get { return Form.Name; } }

        public int SelectedIdJob
        {
            get { return selectedIdJob; }
        }

        /// <summary>
        /// Wraps the job list so ManageBarCode can walk the same rows shown in dgvJobStarted and
        /// move the current row through Position.
        /// </summary>
        BindingSource SelectedBindingSource = new BindingSource();

        /// <summary>
        /// Must be set before CreateListCaseOf runs, because the employee lookup uses it.
        /// </summary>
        int m_CpyId = -1;

        /// <summary>
        /// Creation of a new manager 
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="checkingProductionJobTable"></param>
        /// <param name="pcsId"></param>
        /// <param name="currentFeedBackView"></param>
        /// <param name="canStartNewChecking"></param>
        internal FormUserProductionJoinManager(int cpyId, CheckingProductionJob_Table checkingProductionJobTable, int pcsId, SOLVEVAN_View currentFeedBackView, bool canStartNewChecking)
        {
            m_CpyId = cpyId;

            // With KeyPreview on, the form-level KeyDown and KeyPress handlers see keys before the
            // focused grid, which the Escape/Enter shortcuts and barcode capture rely on.
            Form.KeyPreview = true;
            Form.dgvJobStarted.EditGrid = false;
            Form.dgvJobStarted.AllowUserToChangeEditGrid = false;
            Form.dgvJobStarted.MultiSelect = false;
            Form.dgvPartOrAssembly.EditGrid = false;
            Form.dgvPartOrAssembly.AllowUserToChangeEditGrid = false;
            Form.dgvPartOrAssembly.MultiSelect = false;         

            // Columns are added before either grid gets its DataSource.
            SetupGrid();
            CreateListCaseOf(checkingProductionJobTable, pcsId, canStartNewChecking);
            // Requires at least one job in checkingProductionJobTable whose details contain pcsId,
            // since First() throws when none match.
            CreateListOfPartOrAssembly(checkingProductionJobTable, pcsId, currentFeedBackView);
        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord("COLLE LA/LES PIÈCE/PIÈCES EN COURS");
            Form.btnCancel.Text = Traduction.TradWord("Annuler");
            Form.btnOk.Text = Traduction.TradWord("Accepter");
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += onOkClickHandler;
            Form.btnCancel.Click += onCancelClickHandler;

            // Only the job grid accepts a double-click choice; the part grid is for display only.
            Form.dgvJobStarted.CellDoubleClick += onCellDoubleClickHandler;
            Form.KeyDown += onkeydown;

            //Bar Code 
            Form.KeyPress += onKeyPress;

        }


        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.KeyDown -= onkeydown;
            Form.dgvJobStarted.CellDoubleClick -= onCellDoubleClickHandler;
            Form.btnCancel.Click -= onCancelClickHandler;

            Form.KeyPress -= onKeyPress;
            Form.btnOk.Click -= onOkClickHandler;
        }

        public Form GetForm()
        {
            return Form;
        }

        void onCellDoubleClickHandler(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1, so clicks on headers are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            SP_DataGridView CurrentDataGrid = sender as SP_DataGridView;

            if (CurrentDataGrid != null)
            {            
                dataCaseOf DataSource = CurrentDataGrid.Rows[e.RowIndex].DataBoundItem as dataCaseOf;

                if (DataSource != null)
                {
                    // Choosing the new-checking row this way yields 0, the same value OK returns
                    // when nothing is selected.
                    selectedIdJob = DataSource.CHJ_ID;
                    Form.DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
            }
        }

        void CreateListOfPartOrAssembly(CheckingProductionJob_Table checkingProductionJobTable, int pcsId, SOLVEVAN_View currentFeedBackView)
        {
            List<dataCaseOf> listOfStuff = new List<dataCaseOf>();

            // Traitement de la récupération des informations sur les pièces
            // en cours de pointage

            CheckingProductionDetail_Table checkingProductionJobTableRow = checkingProductionJobTable.Where(job => job.GetCheckingProductionDetailTable().Any(c => c.PCS_ID.ToInt32() == pcsId)).First().GetCheckingProductionDetailTable();

            foreach (CheckingProductionDetail_Row checkingProductionJobTableRows in checkingProductionJobTableRow)
            {
                dataCaseOf dataLine = new dataCaseOf();

                // On boucle sur le wievdeback table pour recuperer le libellé de la nomenclature 
                foreach (NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row currentFeedback in currentFeedBackView)
                {
                    if (currentFeedback.PCS_ID.ToInt32() == checkingProductionJobTableRows.PCS_ID.ToInt32())
                    {
                        // A non-empty part name gives "Fut <name>"; otherwise the bar id and
                        // profile name are used.
                        if (currentFeedback.PART_PCE_NAM.ToString() != string.Empty)
                        {
                            dataLine.PROCESS = Traduction.TradWord("Fut") + " " + currentFeedback.PART_PCE_NAM.ToString();
                            break;
                        }
                        else
                        {
                            dataLine.PROCESS = Traduction.TradWord("Barre") + " " + currentFeedback.NESTING_BAR_IDT.ToString() + " " + Traduction.TradWord("Profil") + " " + currentFeedback.NESTING_PRF_NAM.ToString();
                            break;
                        }
                    }
                }

                listOfStuff.Add(dataLine);
            }

            Form.dgvPartOrAssembly.DataSource = listOfStuff;
        }

        private void CreateListCaseOf(CheckingProductionJob_Table checkingProductionJobTable, int pcsId, bool canStartNewChecking)
        {
            //Create here our private class with needed members in order to display them in dgvJobStarted
            List<dataCaseOf> listOfJobs = new List<dataCaseOf>();

            // Reloaded on every call, so the table reflects the company at the time the form is
            // built.
            employeeTable = Employee_Factory.GetByCpyId(m_CpyId, null);

            foreach (CheckingProductionJob_Row jobRow in checkingProductionJobTable.Where(job => job.GetCheckingProductionDetailTable().Any(c => c.PCS_ID.ToInt32() == pcsId)))
            {
                dataCaseOf dataLine = new dataCaseOf();
                dataLine.CHJ_ID = jobRow.CHJ_ID.ToInt32();

                // CHJ_ACT equal to 2 is shown as finished; any other value, including 0, as not
                // finished.
                if (jobRow.CHJ_ACT.ToInt32() == 2)
                    dataLine.FINISHED = Traduction.TradWord("FINISHED");
                else
                    dataLine.FINISHED = Traduction.TradWord("NOT_FINISHED");

                List<string> employeeNames = new List<string>();
                List<string> badges = new List<string>();

                // One name and one badge per production row, in the same order. A row whose
                // employee is missing from the company table is skipped.
                foreach (CheckingProduction_Row checkingProductionRow in jobRow.CheckingProductionTable)
                {
                    var employee = employeeTable.FirstOrDefault(emp => emp.EMP_ID.ToInt32() == checkingProductionRow.EMP_ID.ToInt32());
                    if (employee == null)
                        continue;
                    employeeNames.Add(employee.FULL_NAME);
                    badges.Add(employee.EMP_BADGE_NUM.ToString());
                }

                dataLine.EMPLOYEES = string.Join(", ", employeeNames);
                // The badge list is what an Operator barcode is matched against in ManageBarCode.
                dataLine.bradavanBadge = badges;
                listOfJobs.Add(dataLine);
            }

            // The extra row has CHJ_ID 0 and no badge list, so badge scans never select it.
            if (canStartNewChecking)
            {
                dataCaseOf newChecking = new dataCaseOf();
                newChecking.CHJ_ID = 0;
                newChecking.EMPLOYEES = Traduction.TradWord("NEW_CHECKING");
                listOfJobs.Add(newChecking);
            }

            SelectedBindingSource.DataSource = listOfJobs;

            Form.dgvJobStarted.DataSource = SelectedBindingSource;
            // Selects the last row, which is the new-checking row whenever canStartNewChecking is
            // true.
            SelectedBindingSource.MoveLast();
        }

        private void SetupGrid()
        {
            DataGridViewTextBoxColumn boldColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("bigBoldColumn", "", true);
            boldColumn.HeaderText = Traduction.TradWord("Employés");
            boldColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            // The two job-grid columns split the grid width: with a width of 500, this column gets
            // at least 362 and the operation column at least 138.
            boldColumn.MinimumWidth = Form.dgvJobStarted.Width - 138;
            Form.dgvJobStarted.Columns.Add(boldColumn);

            DataGridViewTextBoxColumn showColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Column", "", true);
            showColumn.HeaderText = Traduction.TradWord("Opération");
            showColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            // The part grid has a single column, 38 narrower than the grid.
            showColumn.MinimumWidth = Form.dgvPartOrAssembly.Width - 38;
            Form.dgvPartOrAssembly.Columns.Add(showColumn);

            showColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Column", "", true);
            showColumn.HeaderText = Traduction.TradWord("Opération");
            showColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            showColumn.MinimumWidth = Form.dgvJobStarted.Width - boldColumn.MinimumWidth;

            Form.dgvJobStarted.Columns.Add(showColumn);
        }

        void onkeydown(object sender, KeyEventArgs e)
        {
            // Both shortcuts go through the buttons' click handlers, so they set DialogResult and
            // selectedIdJob exactly as a mouse click would.
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                Form.btnCancel.RaiseClick();
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                Form.btnOk.RaiseClick();
            }
        }

        void onOkClickHandler(object sender, EventArgs e)
        {
            Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            // Any selection count other than exactly one returns 0.
            if (Form.dgvJobStarted.SelectedRow.Count == 1)
                selectedIdJob = (Form.dgvJobStarted.SelectedRow[0].DataBoundItem as dataCaseOf).CHJ_ID;
            else
                selectedIdJob = 0;
            Close();
        }

        void onCancelClickHandler(object sender, EventArgs e)
        {
            Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Characters gathered since the opening '*', or null between barcodes.
        /// </summary>
        private string barCode;
        /// <summary>
        /// True between an opening and a closing '*'.
        /// </summary>
        private bool intoABarCode = false;

        /// <summary>
        /// onKeyPress handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void onKeyPress(object sender, KeyPressEventArgs e)
        {
            Console.WriteLine("INPUT::KeyPress : " + ((e.KeyChar == '\r') ? "ENTER" : e.KeyChar.ToString()));

            // A barcode is framed by '*': for the keys "*", "4", "2", "*", barCode becomes "42"
            // and is processed on the second '*'; the characters in between are marked handled so
            // they do not reach the grid.
            if (intoABarCode == true)
            {
                if (e.KeyChar == '*')
                {
                    e.Handled = true;
                    // An empty frame "**" is dropped without processing or alert.
                    if (!string.IsNullOrEmpty(barCode))
                        //Process the barcode, verify if a numerotation exists
                        if (!ManageBarCode(barCode))
                            Helper.AlertInvalidBarCode(barCode, Form);

                    // State is reset after every closing '*', whether or not the code was valid.
                    intoABarCode = false;
                    barCode = null;
                }
                else
                {
                    Console.WriteLine("concatenation" + e.KeyChar.ToString());
                    // Appending to a null string in C# starts from empty, so the first character
                    // needs no special case.
                    barCode += e.KeyChar.ToString();
                    e.Handled = true;
                }
            }
            else
            {
                // Outside a barcode, only '*' is consumed; other keys are left to the controls.
                if (e.KeyChar == '*')
                {
                    intoABarCode = true;
                    Console.WriteLine("Debut Barcode ************");
                    barCode = null;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Manage Barcode
        /// </summary>
        /// <param name="barcode"></param>
        Boolean ManageBarCode(string barcode)
        {
            Console.WriteLine("Manage BarCode : " + barCode);

            try
            {
                // The helper classifies the raw code; only the Unknown type makes this method
                // return false and trigger the invalid-barcode alert.
                BarcodeType barcodeType = Helper.GetBarcodeType(barcode);

                switch (barcodeType)
                {
                    case BarcodeType.Unknown:
                        return false;

                    case BarcodeType.Action:
                        ProdFbkBarcodeAction Action = Helper.GetBarcodeAction(barcode);
                        // Other action values are accepted and do nothing.
                        if (Action == ProdFbkBarcodeAction.StartWork)
                        {
                            //start Job
                            Form.btnOk.RaiseClick();

                        }
                        else
                            if (Action == ProdFbkBarcodeAction.Stop)
                        {
                            //Stop Job
                            Form.btnCancel.RaiseClick();
                        }

                        break;

                    case BarcodeType.Operator:
                        // The inner value of an operator barcode is compared with the badge
                        // strings stored per job row.
                        string InnerCode = Extension.InnerValue(barcode);
                        int lIndex = 0;
                        // lIndex counts rows in binding order, so it matches the BindingSource
                        // Position; the first row containing the badge becomes current, and if
                        // none matches the selection stays as it was.
                        foreach (dataCaseOf cas in SelectedBindingSource)
                        {
                            if (cas.bradavanBadge != null)
                            {
                                if (cas.bradavanBadge.Contains(InnerCode))
                                {
                                    SelectedBindingSource.Position = lIndex;
                                    break;
                                }
                            }

                            lIndex++;
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }

            return true;
        }
        
        /// <summary>
        /// One row type serves both grids: the job grid fills CHJ_ID, EMPLOYEES, FINISHED and
        /// bradavanBadge, while the part grid fills only PROCESS.
        /// </summary>
        private class dataCaseOf
        {
            public int CHJ_ID
            {
                get;
                set;
            }
            public string EMPLOYEES
            {
                get;
                set;
            }

            public string PROCESS
            {
                get;
                set;
            }

            public string FINISHED
            {
                get;
                set;
            }

            public List<string> bradavanBadge { get; internal set; }
        }
    }
}
