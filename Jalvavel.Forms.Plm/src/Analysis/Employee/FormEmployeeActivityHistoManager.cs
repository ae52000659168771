using NormeLin;
using Jalvavel.Forms.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    /// <summary>
    /// The form manager of <see cref="FormEmployeeActivityHisto"/>
    /// </summary>
    public sealed class FormEmployeeActivityHistoManager : FormHistoManager<FormEmployeeActivityHisto>
    {
        /// <summary>
        /// Creates a new instance of <see cref="FormEmployeeActivityHistoManager"/>
        /// </summary>
        /// <param name="row">The row that has been clicked</param>
        public FormEmployeeActivityHistoManager(NormeLin.Tbl_Histo_Rev.IHistoRow row) : base(row)
        {
        }

        /// <summary>
        /// Adds the data columns
        /// </summary>
        /// <param name="columns">The Collection of columns</param>
        protected override void AddColumns(DataGridViewColumnCollection columns)
        {
            // The columns argument is ignored; the columns are built straight on the form grid, so
            // Form must already be created when this runs.
            BuildEmployeesFbkColumns.EmployeeActivity(this.Form.dgvData, true);
        }
    }
}
