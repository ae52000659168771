/*
 * Recomputes which children of the ne, oi and oj tree nodes are visible. It filters the rows of mm
 * against the checked children of other tree nodes and against mp and mr, then shows only children
 * whose Id appears in one column of the rows that remain. Each method builds a lazy chain of Where
 * filters, turns it into a HashSet of ids, then walks one node's children. Hidden children are
 * unchecked, and later methods read the checked states of ne and oi, so the order in which these
 * methods run changes what they show.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.UI;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;

namespace Jalvavel.Edition
{
    public partial class ReportFilterControl : SpUserControl
    {
        private void UpdateDrawingNodeVisibility()
        {
            // Stays null only when mm is null, which makes the loop below follow ne.Checked
            // instead of the rows.
            HashSet<int> filterItemIds = null;
            if (mm != null)
            {
                var filteredRows = mm.AsEnumerable();
                // Takes the Ids of na's checked children, or of all its children when none is
                // checked. The set is empty only when na has no children, and then this column is
                // not filtered. Every child must be a FilterElementNode or the cast throws.
                var filteredOrSelectedComIds = new HashSet<int>(na.Nodes.OfType<Node>().Any(subNode => subNode.Checked) ? na.Nodes.OfType<Node>().Where(subNode => subNode.Checked).Select(subNode => ((FilterElementNode)subNode).Id) : na.Nodes.OfType<Node>().Select(subNode => ((FilterElementNode)subNode).Id));
                // The same rule for ne means ne's own checked children narrow the rows that decide
                // ne's visibility.
                var filteredOrSelectedDwgIds = new HashSet<int>(ne.Nodes.OfType<Node>().Any(subNode => subNode.Checked) ? ne.Nodes.OfType<Node>().Where(subNode => subNode.Checked).Select(subNode => ((FilterElementNode)subNode).Id) : ne.Nodes.OfType<Node>().Select(subNode => ((FilterElementNode)subNode).Id));
                if (filteredOrSelectedComIds.Count > 0)
                {
                    filteredRows = filteredRows.Where(row => filteredOrSelectedComIds.Contains(row.Field<int>(HeaderCaptions.nk)));
                }

                if (filteredOrSelectedDwgIds.Count > 0)
                {
                    filteredRows = filteredRows.Where(row => filteredOrSelectedDwgIds.Contains(row.Field<int>(HeaderCaptions.nl)));
                }
                
                // An empty mp or mr adds no condition, and each non-empty one keeps only rows
                // whose value it contains.
                if (mp.Count > 0)
                {
                    filteredRows = filteredRows.Where(row => mp.Contains(row.Field<int>(HeaderCaptions.nr)));
                }

                if (mr.Count > 0)
                {
                    filteredRows = filteredRows.Where(row => mr.Contains(row.Field<int>(HeaderCaptions.nq)));
                }
                
                // The lazy Where chain runs here, once. The ids come from HeaderCaptions.sd, which
                // is not a column filtered above.
                filterItemIds = new HashSet<int>(filteredRows.Select(row => row[HeaderCaptions.sd].ToInt32()));
            }

            foreach (var node in ne.Nodes)
            {
                // Every child of ne must be a FilterElementNode, because a null from the as cast
                // is dereferenced.
                var dtNode = node as FilterElementNode;
                if (filterItemIds != null)
                {
                    dtNode.Visible = filterItemIds.Contains(dtNode.Id);
                }
                else
                {
                    dtNode.Visible = ne.Checked;
                }

                // Unchecking hidden children keeps them out of the checked sets read by
                // UpdateAssemblyNodeVisibility and by the next call here. For example, a child
                // with Id 7 that is absent from filterItemIds becomes hidden and unchecked.
                if (!dtNode.Visible)
                {
                    dtNode.Checked = false;
                }
            }
        }

        private void UpdateAssemblyNodeVisibility()
        {
            HashSet<int> filterItemIds = null;
            if (mm != null)
            {
                var filteredRows = mm.AsEnumerable();

            
                // All narrowing happens only when mp is non-empty. Otherwise every row of mm
                // survives, every HeaderCaptions.ic value keeps its child visible, and mr is never
                // consulted.
                if (mp.Count > 0)
                {
                    filteredRows = filteredRows.Where(row => mp.Contains(row.Field<int>(HeaderCaptions.nr)));

                    // Holds the checked children of ne, or all of them when none is checked,
                    // reflecting any unchecking done earlier by UpdateDrawingNodeVisibility.
                    var filteredOrSelectedDwgIds = new HashSet<int>(ne.Nodes.OfType<Node>().Any(subNode => subNode.Checked) ? ne.Nodes.OfType<Node>().Where(subNode => subNode.Checked).Select(subNode => ((FilterElementNode)subNode).Id) : ne.Nodes.OfType<Node>().Select(subNode => ((FilterElementNode)subNode).Id));
                    var filteredOrSelectedAssIds = new HashSet<int>(oi.Nodes.OfType<Node>().Any(subNode => subNode.Checked) ? oi.Nodes.OfType<Node>().Where(subNode => subNode.Checked).Select(subNode => ((FilterElementNode)subNode).Id) : oi.Nodes.OfType<Node>().Select(subNode => ((FilterElementNode)subNode).Id));

                    if (filteredOrSelectedDwgIds.Count > 0)
                    {
                        filteredRows = filteredRows.Where(row => filteredOrSelectedDwgIds.Contains(row.Field<int>(HeaderCaptions.nl)));
                    }
                    if (filteredOrSelectedAssIds.Count > 0)
                    {
                        filteredRows =
                            filteredRows.Where(
                                row => filteredOrSelectedAssIds.Contains(row.Field<int>(HeaderCaptions.n)));
                    }
                }

                
                // An oi child stays visible only if its Id appears in HeaderCaptions.ic of the
                // surviving rows.
                filterItemIds = new HashSet<int>(filteredRows.Select(row => row[HeaderCaptions.ic].ToInt32()));
            }

            foreach (var node in oi.Nodes)
            {
                var dtNode = node as FilterElementNode;
                if (filterItemIds != null)
                {
                    dtNode.Visible = filterItemIds.Contains(dtNode.Id);
                }
                else
                {
                    dtNode.Visible = oi.Checked;
                }

                if (!dtNode.Visible)
                {
                    dtNode.Checked = false;
                }
            }
        }

        private void UpdatePartNodeVisibility()
        {
            HashSet<int> filterItemIds = null;
            if (mm != null)
            {
                var filteredRows = mm.AsEnumerable();
            
                // When mp is empty, all rows count and every HeaderCaptions.hs value stays
                // visible.
                if (mp.Count > 0)
                {
                    var filteredOrSelectedAssIds = new HashSet<int>(oi.Nodes.OfType<Node>().Any(subNode => subNode.Checked) ? oi.Nodes.OfType<Node>().Where(subNode => subNode.Checked).Select(subNode => ((FilterElementNode)subNode).Id) : oi.Nodes.OfType<Node>().Select(subNode => ((FilterElementNode)subNode).Id));

                    if (filteredOrSelectedAssIds.Count > 0)
                    {
                        filteredRows =
                            filteredRows.Where(
                                row => filteredOrSelectedAssIds.Contains(row.Field<int>(HeaderCaptions.n)));
                    }
                    // Keeps only rows whose HeaderCaptions.nq value is zero, even when oi has no
                    // children and no id filter was applied.
                    filteredRows = filteredRows.Where(row => row.Field<int>(HeaderCaptions.nq) == 0);
                }
                
                filterItemIds = new HashSet<int>(filteredRows.Select(row => row[HeaderCaptions.hs].ToInt32()));
            }

            // The id set from HeaderCaptions.hs decides visibility for oj's children, while oi's
            // checked children only narrow the rows.
            foreach (var node in oj.Nodes)
            {
                var dtNode = node as FilterElementNode;
                if (filterItemIds != null)
                {
                    dtNode.Visible = filterItemIds.Contains(dtNode.Id);
                }
                else
                {
                    dtNode.Visible = oj.Checked;
                }

                if (!dtNode.Visible)
                {
                    dtNode.Checked = false;
                }
            }
        }
    }
}
