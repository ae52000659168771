/*
 * Event handlers for the workload sequencing form. They detach grid handlers, react to the
 * resource tree, propagate check states through it, and lock controls while the cancel button is
 * enabled. They also rebuild per-workstation time totals from the selected bundle rows and show
 * only the grid that was sorted. The handlers share form state: selectedWsId, _Ws_Table,
 * _ResourceNodes, bundleSelection and the hcv flag. A workstation selection runs Filter and then
 * HandleGridEvents in that order.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Sequencing {
    public partial class FormWorkloadSequencingManager : FormStandardManager<FormWorkloadSequencing> {

        /// <summary>
        /// Each -= builds a new delegate for the same method, and an equal delegate removes the
        /// earlier subscription, so these lines mirror the handlers that are attached.
        /// </summary>
        private void UnhandleGridEvents() {
            Form.tsGrids.SelectedTabChanged -= new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(tsGrids_SelectedTabChanged);
            Form.spdgvBundles.Sorted -= new System.EventHandler(OnGridSorted);
            Form.spdgvBars.SelectionChanged -= new ElnoRa.DataGridViewSelectionChangedEventHandler(spdgvBars_SelectionChanged);
            Form.spdgvBundles.SelectionChanged -= new ElnoRa.DataGridViewSelectionChangedEventHandler(spdgvBundles_SelectionChanged);
            Form.spdgvParts.SelectionChanged -= new ElnoRa.DataGridViewSelectionChangedEventHandler(spdgvParts_SelectionChanged);
            Form.spdgvParts.Sorted -= new System.EventHandler(OnGridSorted);
            Form.spdgvBars.Sorted -= new System.EventHandler(OnGridSorted);
        }

        private void sptvResources_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e) {
            // The value -1 means no workstation. It stays -1 for non-workstation nodes, and in
            // that case neither Filter nor HandleGridEvents runs.
            selectedWsId = -1;
            if (e.Node is ResourceNode) {
                var resNode = (ResourceNode)e.Node;
                if (resNode.TypeEx == ResourceTypeEx.Workstation) {
                    var row = (
                        from t in _Ws_Table where t.RSC_ID.ToInt32(0) == resNode.ResourceId select t).FirstOrDefault();
                    // The first row in _Ws_Table whose resource is the node's gives the workstation
                    // id.
                    selectedWsId = row.WS_ID.ToInt32();
                    Filter();
                    HandleGridEvents();
                }
            }
        }

        private void sptvResources_AfterCheck(object sender, AdvTreeCellEventArgs e) {
            // Collapse actions are ignored, so collapsing a node changes no check states and
            // triggers no refresh.
            if (e.Action != eTreeAction.Collapse) {
                // A user click never leaves a cell indeterminate; that state only comes from UpdateParentCheckState
                // summarising mixed children.
                if (e.Cell.CheckState == CheckState.Indeterminate) {
                    e.Cell.CheckState = CheckState.Unchecked;
                }

                // e.Cell.Parent is the node that owns the clicked cell; its state and, below, that
                // of every descendant are forced to the clicked state.
                e.Cell.Parent.CheckState = e.Cell.CheckState;

                if (e.Cell.Parent.Nodes != null && e.Cell.Parent.Nodes.Count > 0) {
                    SetNodesCheckState(e.Cell.Parent.Nodes, e.Cell.CheckState);
                }

                // Ancestors are walked bottom-up so each one is summarised from children that have
                // already been updated; a grandparent then sees its parent's new state.
                var ancestor = e.Cell.Parent.Parent;
                while (ancestor != null) {
                    UpdateParentCheckState(ancestor);
                    ancestor = ancestor.Parent;
                }

                // The refresh runs only after the whole subtree and its ancestors have been updated.
                InitializeWorkloadPlanGridResource(false);
            }
        }

        private void SetNodesCheckState(NodeCollection nodes, CheckState checkState) {
            foreach (Node node in nodes) {
                node.CheckState = checkState;
                if (node.Nodes != null && node.Nodes.Count > 0) {
                    SetNodesCheckState(node.Nodes, checkState);
                }
            }
        }

        /// <summary>
        /// Summarises a node from its direct children only: {Checked, Checked} gives Checked,
        /// {Checked, Unchecked} gives Indeterminate, {Checked, Indeterminate} gives Checked, and
        /// all Indeterminate gives Indeterminate. A node without children is left as it is.
        /// </summary>
        private void UpdateParentCheckState(Node parentNode) {
            if (parentNode.Nodes != null && parentNode.Nodes.Count > 0) {
                var somethingIsChecked = false;
                var somethingIsUnchecked = false;

                foreach (Node child in parentNode.Nodes) {
                    if (child.CheckState == CheckState.Checked) {
                        somethingIsChecked = true;
                    }
                    if (child.CheckState == CheckState.Unchecked) {
                        somethingIsUnchecked = true;
                    }
                }

                if (somethingIsChecked && !somethingIsUnchecked) {
                    parentNode.CheckState = CheckState.Checked;
                    return;
                }

                if (!somethingIsChecked && somethingIsUnchecked) {
                    parentNode.CheckState = CheckState.Unchecked;
                    return;
                }

                parentNode.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// The cancel button being enabled locks the calendar selector, the timeline toolbar, the
        /// refresh button and the resource check boxes; disabling it unlocks them again.
        /// </summary>
        private void tsBtnCancel_EnabledChanged(object sender, EventArgs e) {
            if (sender is ButtonItem) {
                var buttonItem = (ButtonItem)sender;
                Form.ffpgWorkloads.CalendarViewSelector.Enabled = !buttonItem.Enabled;
                Form.ffpgWorkloads.timeLineViewToolBar.Enabled = !buttonItem.Enabled;

                Form.btnRefresh.Enabled = !buttonItem.Enabled;

                foreach (var resNode in _ResourceNodes) {
                    foreach (Cell cell in resNode.Cells) {
                        // Only cells that show a check box are toggled, so other cells keep their
                        // own enabled state.
                        if (cell.CheckBoxVisible) {
                            cell.Enabled = !buttonItem.Enabled;
                        }
                    }
                }
            }
        }

        private void OnBindingSourceListChanged(object sender, ListChangedEventArgs e) {
            // Only a full reset of the list triggers GridTab_ResetAndCalcFilterColumnButton; single-item changes are ignored.
            if (e.ListChangedType == ListChangedType.Reset) {
                GridTab_ResetAndCalcFilterColumnButton();
            }
        }

        private void spdgvParts_SelectionChanged(object sender, EventArgs e) {
        }

        private void spdgvBars_SelectionChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Recalculation runs only while hcv is false. A sender that is not an SP_DataGridViewX
        /// gives a null grid, which CalcSelectionWorkstationTimes tolerates.
        /// </summary>
        private void spdgvBundles_SelectionChanged(object sender, EventArgs e) {
            if (hcv == false) {
                var s = sender as SP_DataGridViewX;
                CalcSelectionWorkstationTimes(s, bundleSelection);
            }
        }

        /// <summary>
        /// Rebuilds the selection's totals from scratch, grouped by workstation. For example, two
        /// selected rows for workstation 5 with Time 2.0 and HeQty 3, and Time 1.5 and HeQty 4,
        /// give WsSumUnitTimes 3.5 and WsSumTimes 6 + 6 = 12.
        /// </summary>
        private void CalcSelectionWorkstationTimes(SP_DataGridViewX grid, GridSelectionDescription selection) {
            if (grid != null) {
                if (selection != null) {
                    // The totals are cleared first, so rows that are no longer selected stop
                    // counting.
                    selection.WorkstationTimes.Clear();
                    foreach (DataGridViewRow i in grid.SelectedRows) {
                        var row = GetRow(i);
                        // Selected rows for which GetRow yields no data row are skipped.
                        if (row != null) {
                            int wsId;
                            double time;
                            double totalTime;
                            {
                                // A missing Time or HeQty counts as 0, so the row adds nothing to
                                // the totals; it still creates an entry for its workstation.
                                time = row[FieldNames.Time].ToDouble(0);
                                totalTime = time * row[FieldNames.HeQty].ToInt32(0);
                                wsId = row[FieldNames.WsId].ToInt32();
                            }
                            // WorkstationTimes is looked up by workstation id, so every selected
                            // row for the same workstation adds to one entry.
                            if (selection.WorkstationTimes.Contains(wsId)) {
                                selection.WorkstationTimes[wsId].WsSumUnitTimes += time;
                                selection.WorkstationTimes[wsId].WsSumTimes += totalTime;
                            }
                            else {
                                var workstation = new WorkstationTimes { WsId = wsId };
                                var filteredTtems = _Ws_Table.Where(ws => ws.WS_ID.ToInt32() == wsId);
                                // If no workstation in _Ws_Table has this id, the name stays null and
                                // the entry is still added.
                                workstation.WsName = filteredTtems.Select(ws => ws.WS_NAM.ToString()).FirstOrDefault();
                                workstation.WsSumUnitTimes = time;
                                workstation.WsSumTimes = totalTime;
                                selection.WorkstationTimes.Add(workstation);
                            }
                        }
                    }
                }
            }

            // GridTab_CalcStatesText runs even when the grid or the selection is null.
            GridTab_CalcStatesText();
        }

        private void tsGrids_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e) {
            // Switching tabs recomputes the states text for the newly shown grid.
            GridTab_CalcStatesText();
        }

        private void OnGridSorted(object sender, EventArgs e) {
            var dataGridView = sender as SP_DataGridView;
            // All three grids are hidden before the sorted one is shown, so exactly that grid
            // stays visible.
            Form.spdgvParts.Visible = false;
            Form.spdgvBars.Visible = false;
            Form.spdgvBundles.Visible = false;
            dataGridView.Visible = true;
        }
    }
}
