// DBtvContractExplorer, the contract/project tree that 053's affair screen docks (its explorer and its secondary
// explorer), in no part: written from its callers (FormGestionAffaireManager's pieces), only the members they use.
using System;
using System.Windows.Forms;
using ElnoRa.Data;

namespace ElnoRa.Data.Alridex
{
    public class DBtvContractExplorer : UserControl
    {
        /// <summary>The kind of tree (contracts or phases) it was built for; the affair screen's secondary explorer passes ContractExplorer.</summary>
        private readonly DBtvContractExplorerType explorerType = DBtvContractExplorerType.ContractExplorer;

        public DBtvContractExplorer()
        {
        }

        public DBtvContractExplorer(DBtvContractExplorerType explorerType)
        {
            this.explorerType = explorerType;
        }

        /// <summary>Raised when the selected node changes.</summary>
        public event NodeClickEventHandler SelectionChanged;

        /// <summary>Raised when a node is clicked.</summary>
        public event NodeClickEventHandler NodeClick;

        /// <summary>Raised when a node is double-clicked (the affair screen opens the node's element).</summary>
        public event NodeClickEventHandler NodeDoubleClick;

        /// <summary>Raised on a key press on a node.</summary>
        public event NodeKeyDownEventHandler NodeKeyDown;

        /// <summary>Raised when nodes are dropped on a node.</summary>
        public event NodeDropEventHandler NodeDrop;

        /// <summary>The company whose contracts and projects the tree shows (-1: none).</summary>
        public int CpyId { get; set; } = -1;

        /// <summary>Whether the tree starts at the contracts (the screen's Param.Contract) rather than at the projects.</summary>
        public bool Contract { get; set; }

        /// <summary>Whether archived projects show (the screen's archived-projects button).</summary>
        public bool IncludeArchived { get; set; }

        /// <summary>The text filter of the tree.</summary>
        public string Filter { get; set; }

        /// <summary>Whether several nodes can be selected.</summary>
        public bool MultiSelect { get; set; }

        /// <summary>Whether nodes can be dragged out of the tree.</summary>
        public bool AllowDrag { get; set; }

        /// <summary>Whether projects, drawings, assemblies and parts can be copied from the tree (the user's creation rights).</summary>
        public bool AllowCopyProject { get; set; }
        public bool AllowCopyDrawing { get; set; }
        public bool AllowCopyAssembly { get; set; }
        public bool AllowCopyPart { get; set; }

        /// <summary>Whether a tree load runs. No load is written here, so none runs.</summary>
        public bool IsLoading { get; private set; }

        /// <summary>Loads and shows the tree of the company's contracts and projects.</summary>
        public void AfficheArbre()
        {
            throw new NotImplementedException("DBtvContractExplorer.AfficheArbre: no piece shows the tree's loading (its nodes and their queries)");
        }
    }
}
