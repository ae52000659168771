// Written piece (no part holds it), from its callers (the project analysis screen FormProjectAnalysis and its manager): the stock tracking tab.
using System.Windows.Forms;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// The stock tracking tab of the project analysis screen: the castings grid and the grid of their items, each with
    /// the binding source the manager reads its current row and count from.
    /// </summary>
    public class ProjectStockTrackingControl : UserControl
    {
        public SP_DataGridView DgvCastings { get; } = new SP_DataGridView();
        public SP_DataGridView DgvItems { get; } = new SP_DataGridView();
        public BindingSource BsCasting { get; } = new BindingSource();
        public BindingSource BsCastingItems { get; } = new BindingSource();

        /// <summary>Binds each grid to its binding source and shows the two grids.</summary>
        public void Initialize()
        {
            DgvCastings.DataSource = BsCasting;
            DgvItems.DataSource = BsCastingItems;
            foreach (SP_DataGridView dgv in new[] { DgvItems, DgvCastings })
            {
                dgv.Dock = DockStyle.Top;
                Controls.Add(dgv);
            }
        }
    }
}
