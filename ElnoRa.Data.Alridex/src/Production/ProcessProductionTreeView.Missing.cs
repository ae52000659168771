// Written piece (no part holds it), from its callers (the workstation load and project analysis screens of 053): the production view of one workstation.
using System;
using System.Windows.Forms;
using NormeLin.Plm.Production;

namespace ElnoRa.Data.Alridex.Production
{
    /// <summary>
    /// The production view of one workstation: a title above a tree of the workstation's production, drawn from the
    /// ProcessProductionData the screen hands it, for the workstation WsId (0: none, the tree is emptied).
    /// </summary>
    public class ProcessProductionTreeView : UserControl
    {
        private readonly Label lblTitle = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };
        private readonly DevComponents.AdvTree.AdvTree tree = new DevComponents.AdvTree.AdvTree { Dock = DockStyle.Fill };
        private ProcessProductionData processProductionData;
        private int wsId;

        public ProcessProductionTreeView()
        {
            Controls.Add(tree);
            Controls.Add(lblTitle);
        }

        /// <summary>The production data of the screen, or null; setting it shows the workstation's production again.</summary>
        public ProcessProductionData ProcessProductionData
        {
            get { return processProductionData; }
            set { processProductionData = value; DisplayWs(); }
        }

        /// <summary>The workstation shown (0: none); setting it shows that workstation's production.</summary>
        public int WsId
        {
            get { return wsId; }
            set { wsId = value; DisplayWs(); }
        }

        /// <summary>The production entity to select once the tree is shown, or null.</summary>
        public ProductionEntity DefaultSelectedProductionEntity { get; set; }

        /// <summary>Whether the production already sent out is shown too.</summary>
        public bool ShowProdOut { get; set; } = true;

        /// <summary>Whether a supervisor screen (rather than the send-to-production dialog) shows the view.</summary>
        public bool CalledBySupervisor { get; private set; }

        /// <summary>Raised when the showing of a workstation starts (with the number of steps), at each step and at its end;
        /// the supervisor drives its progress bar with them. No piece shows the showing, so nothing raises them yet.</summary>
        public event StartDisplayWsEventHandler StartDisplayWs;
        public event EventHandler PerformDisplayWs;
        public event EventHandler StopDisplayWs;

        /// <summary>Raised when another production entity is selected in the tree.</summary>
        public event ProductionEntityChangedEventHandler ProductionEntityChanged;

        public void SetCalledBySupervisor()
        {
            CalledBySupervisor = true;
        }

        /// <summary>Shows the title above the tree (null: none).</summary>
        public void SetTitle(string title)
        {
            lblTitle.Text = title ?? string.Empty;
        }

        // Read and called by 053's send-to-production screen.
        /// <summary>The tree's selected nodes.</summary>
        public DevComponents.AdvTree.NodeCollection SelectedNodes
        {
            get { return tree.SelectedNodes; }
        }

        /// <summary>Shows the workstation's production again.</summary>
        public void RefreshData()
        {
            DisplayWs();
        }

        private void DisplayWs()
        {
            tree.Nodes.Clear();
            if (processProductionData == null || wsId <= 0) return;
            throw new NotImplementedException("ProcessProductionTreeView.DisplayWs: no piece shows the production tree it builds for a workstation");
        }
    }
}
