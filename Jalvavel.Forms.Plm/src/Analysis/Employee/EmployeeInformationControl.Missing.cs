// EmployeeInformationControl: the information panel of the employees feedback screen; it came in no part, written from FormEmployeesFeedbackManager, its only user.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    /// <summary>
    /// The employee's activity (attendance), mood, production-time and operation grids with the binding sources of the
    /// last two; the manager fills each grid through its LoadingDataAuto.
    /// </summary>
    [DesignTimeVisible(false)]
    public class EmployeeInformationControl : UserControl
    {
        public SP_DataGridView DgvEmpActivity { get; }
        public SP_DataGridView DgvEmpMood { get; }
        public SP_DataGridView DgvProdTimes { get; }
        public SP_DataGridView DgvOperations { get; }
        public BindingSource BsProdTimes { get; }
        public BindingSource BsOperations { get; }

        public event BeginLoadDataAutoEventHandler BeginLoadDataAuto;
        public event LoadDataAutoCompletedExEventHandler LoadDataAutoCompleted;

        public EmployeeInformationControl()
        {
            BsProdTimes = new BindingSource();
            BsOperations = new BindingSource();
            DgvEmpActivity = new SP_DataGridView { Name = "dgvEmpActivity", Dock = DockStyle.Top };
            DgvEmpMood = new SP_DataGridView { Name = "dgvEmpMood", Dock = DockStyle.Top };
            DgvProdTimes = new SP_DataGridView { Name = "dgvProdTimes", Dock = DockStyle.Top, DataSource = BsProdTimes };
            DgvOperations = new SP_DataGridView { Name = "dgvOperations", Dock = DockStyle.Fill, DataSource = BsOperations };
            Controls.Add(DgvOperations);
            Controls.Add(DgvProdTimes);
            Controls.Add(DgvEmpMood);
            Controls.Add(DgvEmpActivity);
        }

        /// <summary>Empties the panel's data, so that the next employee's load starts from nothing.</summary>
        public void ResetDatasources()
        {
            BsProdTimes.DataSource = null;
            BsOperations.DataSource = null;
            DgvEmpActivity.DataSource = null;
            DgvEmpMood.DataSource = null;
        }

        public void Initialize() => throw new NotImplementedException("EmployeeInformationControl.Initialize: no piece shows what the panel sets up");

        public void LoadDataAuto() => throw new NotImplementedException("EmployeeInformationControl.LoadDataAuto: no piece shows how the panel gathers its grids' data sources (the keys of its completed event)");

        public string GetStateString() => throw new NotImplementedException("EmployeeInformationControl.GetStateString: no piece shows the panel's state text");

        public void UpdateOperationDockText() => throw new NotImplementedException("EmployeeInformationControl.UpdateOperationDockText: no piece shows the operations dock's text");
    }
}
