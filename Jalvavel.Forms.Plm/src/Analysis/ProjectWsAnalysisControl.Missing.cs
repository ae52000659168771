// Written piece (no part holds it), from its callers (the project analysis screen FormProjectAnalysis and its manager): the workstations tab.
using System.Windows.Forms;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Production;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// The workstations tab of the project analysis screen: 141's workstation load tree and, beside it, the process
    /// production view of the selected workstation.
    /// </summary>
    public class ProjectWsAnalysisControl : UserControl
    {
        public SpWorkstationLoad SpWorkstationLoad { get; } = new SpWorkstationLoad();
        public ProcessProductionTreeView ProcessProductionTreeView { get; } = new ProcessProductionTreeView();

        /// <summary>Shows the tree, with the process production view on its right.</summary>
        public void Initialize()
        {
            SpWorkstationLoad.Dock = DockStyle.Fill;
            ProcessProductionTreeView.Dock = DockStyle.Right;
            Controls.Add(SpWorkstationLoad);
            Controls.Add(ProcessProductionTreeView);
        }
    }
}
