// DbTvMefExplorer: the job explorer tree that the bar nesting screen docks (FormImbricationManager.GetExplorerNestDorrevik creates it),
// in no part (141 holds its event args NodeMefExplorerEventArgs, its handler type and its filter kind TvMefFilter).
// Written from its callers (FormImbricationManager's pieces): only the members they use.
using System;
using System.Windows.Forms;
using NormeLin.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace ElnoRa.Data.Alridex
{
    public class DbTvMefExplorer : UserControl
    {
        /// <summary>Raised when the selected node changes (the screen moves to the node's job or nesting).</summary>
        public event NodeMefExplorerEventHandler SelectionChanged;

        /// <summary>Raised when a node is double-clicked (the screen opens the node's job or nesting).</summary>
        public event NodeMefExplorerEventHandler NodeDoubleClick;

        /// <summary>The archive state of the jobs the tree shows (the screen's state selector).</summary>
        public MefArchiveStatusFilter MefArchiveStateFilter { get; set; }

        /// <summary>The job states the tree shows (the screen's job state selector).</summary>
        public MefStatusFilter[] FabjobStatusFilter { get; set; }

        /// <summary>The SQL filter of the tree's jobs.</summary>
        public string Filter { get; set; }

        /// <summary>Set while the screen changes the filter, so the change alone reloads nothing.</summary>
        public bool SuspendFilterRefresh { get; set; }

        /// <summary>Loads the tree of the company's jobs under the given filter kind and filter.</summary>
        public void LoadTree(Element company, TvMefFilter filter, int filterId)
        {
            throw new NotImplementedException("DbTvMefExplorer.LoadTree: no piece shows the tree's loading (its nodes and their queries)");
        }

        /// <summary>Cancels a running tree load. No load is written here, so none runs and there is nothing to cancel.</summary>
        public void Cancel()
        {
        }
    }
}
