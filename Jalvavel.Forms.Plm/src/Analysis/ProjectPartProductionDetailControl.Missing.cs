// Written piece (no part holds it), from its caller (the part production detail dialog FormPartProductionDetail and its manager): the grid of the part production detail.
using System.Reflection;
using System.Windows.Forms;
using NormeLin.Plm.Analysis;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// The part production detail: a read-only grid of the rows of the table the dialog's manager hands it, one column a
    /// value of 030's PartProductionDetailView_Row (its own names: the operation, the part, the workstation, the phase,
    /// the job, the quantities, the subcontractor, the shipment and carriage).
    /// </summary>
    public class ProjectPartProductionDetailControl : UserControl
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoGenerateColumns = false
        };
        private PartProductionDetailView_Table productionPartRawDataTable;

        public ProjectPartProductionDetailControl()
        {
            foreach (PropertyInfo property in typeof(PartProductionDetailView_Row).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = property.Name, DataPropertyName = property.Name, HeaderText = property.Name });
            Controls.Add(grid);
        }

        /// <summary>The rows shown (null: none).</summary>
        public PartProductionDetailView_Table ProductionPartRawDataTable
        {
            get { return productionPartRawDataTable; }
            set
            {
                productionPartRawDataTable = value;
                grid.DataSource = value;
            }
        }
    }
}
