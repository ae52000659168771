// Written from its callers (in no part): the tree of the plate nesting's material equivalences that
// FormPlateNestingEquiv docks and its manager fills on Shown. One MaterialEquivNode per equivalence, its
// pieces (project entity nodes, their nestdet id as Tag) below it; a checked piece is written back into its
// equivalence's SelectedNedIds, which the manager reads to enable OK.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevComponents.AdvTree;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PlateNesting;

namespace Jalvavel.Forms.Plm.Nesting
{
    [DesignTimeVisible(false)]
    public class TvPlateNestingEquiv : AdvTree
    {
        private bool isBusy;
        private bool cancelRequested;

        /// <summary>Raised when a load has ended (run through or cancelled).</summary>
        public event EventHandler Completed;

        /// <summary>True while LoadEquiv is building the nodes.</summary>
        public bool IsBusy
        {
            get { return isBusy; }
        }

        /// <summary>The nestdet ids of every checked piece, over all equivalences.</summary>
        public List<int> SelectedNedIds
        {
            get
            {
                var ids = new List<int>();
                foreach (Node node in Nodes)
                {
                    MaterialEquivNode equivNode = node as MaterialEquivNode;
                    if (equivNode != null && equivNode.MaterialEquiv.SelectedNedIds != null)
                        ids.AddRange(equivNode.MaterialEquiv.SelectedNedIds);
                }
                return ids;
            }
        }

        public TvPlateNestingEquiv()
        {
            AfterCheck += TvPlateNestingEquiv_AfterCheck;
        }

        /// <summary>Stops a running load after the equivalence being built.</summary>
        public void Cancel()
        {
            if (isBusy)
                cancelRequested = true;
        }

        /// <summary>Builds one node per equivalence, with its pieces looked up in the nestdet table.</summary>
        public void LoadEquiv(List<PnMaterialEquiv> materialEquivalences, Nestdet_Table nestdetTable)
        {
            isBusy = true;
            cancelRequested = false;
            try
            {
                Nodes.Clear();
                if (materialEquivalences != null)
                {
                    foreach (PnMaterialEquiv materialEquiv in materialEquivalences)
                    {
                        if (cancelRequested)
                            break;
                        Nodes.Add(new MaterialEquivNode(materialEquiv, nestdetTable) { Expanded = true });
                    }
                }
            }
            finally
            {
                isBusy = false;
                cancelRequested = false;
            }
            Completed?.Invoke(this, EventArgs.Empty);
        }

        private void TvPlateNestingEquiv_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            MaterialEquivNode equivNode = e.Cell.Parent != null ? e.Cell.Parent.Parent as MaterialEquivNode : null;
            if (equivNode == null)
                return;
            var selected = new List<int>();
            foreach (Node piece in equivNode.Nodes)
            {
                if (piece.Checked && piece.Tag is int)
                    selected.Add((int)piece.Tag);
            }
            equivNode.MaterialEquiv.SelectedNedIds = selected;
        }
    }
}
