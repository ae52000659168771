/*
 * Runs a dialog where a total duration can be split among several employees by editing a grid. The
 * constructor builds one grid row per employee in the supplied table and puts the whole duration
 * on the row whose badge number matches the current employee. Confirming with OK or Return turns
 * each row with a positive duration into a production detail row ending at the moment of
 * confirmation, but only when more than one employee has time. Cancelling or Escape closes with
 * DialogResult.Cancel and leaves ProcessingMonitorManDetailTable null.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms.Data;

namespace Jalvavel.WorkshopAssistant.Forms
{
    sealed class FormUserProductionDividingManager:FormManager<FormUserProductionDividing>
        ,SimpleManagedForm
    {
        public string Name => Form.Name;
        private Employee_Table m_EmployeeTable;
        private string m_CurrentEmp;
        private ProcessingMonitorManDetail_Table m_ProcessingMonitorManDetailTable;
        /// <summary>
        /// Backs the grid, so edits to the duration column land in these objects, and the OK
        /// handler reads them from here.
        /// </summary>
        private List<EmpName> m_EmpNameList = new List<EmpName>();
        internal FormUserProductionDividingManager(Employee_Table empTable,
            string currentEmp, double totalDuration)
        {
            m_EmployeeTable = empTable;
            // KeyPreview lets the form see Escape and Return before the focused grid cell consumes
            // them.
            Form.KeyPreview = true;
            m_CurrentEmp = currentEmp;
            Form.dgvEmployee.EditGrid = true;
            InitialiseGrid();
            
            foreach (var emp in m_EmployeeTable)
            {
                var _empName =new EmpName();
                _empName.FULL_NAME = emp.FULL_NAME;
                _empName.EMP_ID = emp.EMP_ID.ToInt32();
                // The badge number is compared as a string. For example, with currentEmp "105" and
                // totalDuration 3600, that employee starts at 3600 and everyone else at 0. If no
                // badge matches, every row starts at zero, and if several match, each gets the
                // full duration.
                _empName.DURATION =  emp.EMP_BADGE_NUM.ToString() == currentEmp ? totalDuration : 0;
                m_EmpNameList.Add(_empName);
            }

            Form.dgvEmployee.DataSource = m_EmpNameList;
            Form.kbcNumPad.Keyboard = TouchKeyboardFactory.CreateNumericKeyboard(false);
            // Without a touch screen the numeric keypad is hidden and the top panel is docked to
            // fill the space it left.
            if (Variables.LocalSettings.ProductionFeedbackOptions.TouchScreen == true )
               this.Form.kbcNumPad.Visible = true;
            else
            {
                this.Form.kbcNumPad.Visible = false;
                this.Form.pnlTop.Dock = DockStyle.Fill;
            }

        }

        private void InitialiseGrid()
        {
            // The duration cell is bound through DataPropertyName "DURATION", which must match the
            // EmpName property name. The value is used later as a number of seconds.
            var Dureecolumn = new LongTimeSpanEditColumn();
            // FULL_NAME is bound to the name column.
            var nameColumn = SP_DataGridViewColumn.AddTextBoxColumn("FULL_NAME", FormUserProductionDividingStrings.NameEmployee, true);
            nameColumn.HeaderText = FormUserProductionDividingStrings.NameEmployee.TradWord();
            nameColumn.MinimumWidth = 300;
            nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            Dureecolumn.HeaderText = FormUserProductionDividingStrings.QuantityHourseMinute.TradWord();
            Dureecolumn.DataPropertyName = "DURATION";
            Dureecolumn.Name = "DURATION";
            Dureecolumn.ReadOnly = false;
            Form.dgvEmployee.Columns.Add(nameColumn);
            Form.dgvEmployee.Columns.Add(Dureecolumn);
        }

        //-------------------------------------------------------------------------------------
        protected override void Trad()
        {
            base.Trad();

            Form.btnCancel.Text = FormUserProductionDividingStrings.Abort.TradWord();
            Form.btnOk.Text = FormUserProductionDividingStrings.Validation.TradWord();
            Form.Text = WorkshopAssistantStrings.DividingProduction.TradWord();
        }

        //-------------------------------------------------------------------------------------
        protected override void Initialize()
        {
            base.Initialize();
        }

        //-------------------------------------------------------------------------------------
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOk.Click += this.BtnOk_Click;
            // Each handler added here is removed in UnhandleEvents, so the two lists must be kept
            // in step.
            Form.KeyDown += this.OnKeyDown;
            Form.btnCancel.Click += this.BtnCancel_Click;
        }

        //-------------------------------------------------------------------------------------
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnCancel.Click -= this.BtnCancel_Click;
            Form.KeyDown -= this.OnKeyDown;
            Form.btnOk.Click -= this.BtnOk_Click;
        }
        public Form GetForm() => Form;

        //---------------------------------------------------------------------------------------
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                // RaiseClick routes the key through the same handler as the button, so the
                // keyboard and mouse paths cannot diverge.
                Form.btnCancel.RaiseClick();
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                Form.btnOk.RaiseClick();
            }
        }

        //---------------------------------------------------------------------------------------
        private void BtnOk_Click(object sender, EventArgs e)
        {
            Form.dgvEmployee.EditGrid = false;
            // The table is built only when at least two employees have time. If all the time stays
            // on one employee, the dialog still returns OK but ProcessingMonitorManDetailTable
            // stays null, and callers must allow for that.
            if (m_EmpNameList.Where(d => d.DURATION > 0).Count() > 1)
            {
                m_ProcessingMonitorManDetailTable = ProcessingMonitorManDetail_Factory.GetEmptyTable(null);
                var endTime = DateTime.Now;
                foreach (var emp in m_EmpNameList.Where(d => d.DURATION > 0))
                {
                    ProcessingMonitorManDetail_Row monitorManDetailRow;
                    monitorManDetailRow = new ProcessingMonitorManDetail_Row(m_ProcessingMonitorManDetailTable.GetTable());
                    monitorManDetailRow.SetDefaultValue();
                    monitorManDetailRow.PMP_TYP = ProcessingCheckingProductionType.P.ToString();
                    monitorManDetailRow.PMP_DUR = emp.DURATION;
                    monitorManDetailRow.EMP_ID = emp.EMP_ID;
                    // All rows share one end time, taken once before the loop.
                    monitorManDetailRow.PMP_DAT_END = endTime;
                    // The start is the end time minus the duration in seconds. For example, a
                    // duration of 1800 with an end time of 10:30:00 gives a start of 10:00:00.
                    monitorManDetailRow.PMP_DAT_STA = monitorManDetailRow.PMP_DAT_END.ToDateTime().AddSeconds(-emp.DURATION);
                    m_ProcessingMonitorManDetailTable.AddRow(monitorManDetailRow);
                }
            }
            // OK is returned whether or not a table was built.
            Form.DialogResult = DialogResult.OK;
            base.Close();
        }
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Null until OK is confirmed with two or more employees holding a positive duration.
        /// </summary>
        public ProcessingMonitorManDetail_Table ProcessingMonitorManDetailTable => m_ProcessingMonitorManDetailTable;

        /// <summary>
        /// One grid row. The property names must match the column DataPropertyName strings, or the
        /// binding silently stops showing or saving values.
        /// </summary>
        sealed class EmpName
        {
            private int m_EmpId;
            private string m_FullName;
            private double m_Duration;

            public int EMP_ID
            {
                get { return m_EmpId; }
                set { m_EmpId = value; }
            }
            public string FULL_NAME
            {
                get { return m_FullName; }
                set { m_FullName = value; }
            }
            public double DURATION
            {
                get { return m_Duration ; }
                set { m_Duration = value; }
            }
        }
    }
}
