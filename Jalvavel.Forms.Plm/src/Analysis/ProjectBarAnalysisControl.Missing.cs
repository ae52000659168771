// Written piece (no part holds it), from its callers (the project analysis screen FormProjectAnalysis and its manager): the bars tab.
using System;
using System.Windows.Forms;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// The bars tab of the project analysis screen: the analysed bars, the workstation feedback bars and the manual
    /// (labour) bars, each grid with the binding source the manager reads its current row from.
    /// </summary>
    public class ProjectBarAnalysisControl : UserControl
    {
        public SP_DataGridView DgvBars { get; } = new SP_DataGridView();
        public SP_DataGridView DgvFfcBars { get; } = new SP_DataGridView();
        public SP_DataGridView DgvManBars { get; } = new SP_DataGridView();
        public BindingSource BsBars { get; } = new BindingSource();
        public BindingSource BsFfcBars { get; } = new BindingSource();
        public BindingSource BsManBars { get; } = new BindingSource();

        /// <summary>Binds each grid to its binding source and shows the three grids.</summary>
        public void Initialize()
        {
            DgvBars.DataSource = BsBars;
            DgvFfcBars.DataSource = BsFfcBars;
            DgvManBars.DataSource = BsManBars;
            foreach (SP_DataGridView dgv in new[] { DgvManBars, DgvFfcBars, DgvBars })
            {
                dgv.Dock = DockStyle.Top;
                Controls.Add(dgv);
            }
        }

        public void LoadManualConfig()
        {
            throw new NotImplementedException("The manual bars grid's saved layout: no piece shows where it is kept.");
        }
    }
}
