/*
 * Drives a dialog in which the user ticks parts in a two-level tree made of the root nodes passed
 * in, each with part nodes beneath it. Check clicks are handled in BeforeCheck. Ticking a root
 * pushes its state down to its parts, and ticking a part recomputes the root as Checked, Unchecked
 * or Indeterminate from all its parts. Toolbar and context-menu buttons apply select, deselect and
 * invert, either to every root or to the selected roots, through the same static helpers. After
 * each check change the OK button is enabled only while at least one part is checked.
 */
using System;
using System.Collections.Generic;
using NormeLin.Plm;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;
using ValvoNia.UI;
using Jalvavel.Forms;
using DevComponents.AdvTree;
using ValvoNia.Base;
using ElnoRa;
using ElnoRa.Data;
using MessageBox = ElnoRa.MessageBox;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Import
{
    public sealed class FormPartSrcChangedManager : FormBaseDialogManager<FormPartSrcChanged>
    {
        /// <summary>
        /// The nodes are added between BeginUpdate and EndUpdate so the tree redraws once. Each
        /// root gets the node context menu, and the OK state is computed here because the nodes may
        /// already arrive checked.
        /// </summary>
        public FormPartSrcChangedManager(Node[] nodes)
        {
            Form.tvData.BeginUpdate();

            Form.tvData.Nodes.AddRange(nodes);
            foreach (Node nodeRoot in Form.tvData.Nodes)
            {
                nodeRoot.ContextMenu = Form.btnContextNode;
            }

            Form.tvData.EndUpdate();

            SetButtonOkState();
        }

        #region ControlEvents

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnSelectAll.Click += btnSelectAll_Click;
            Form.btnCmbInvertSelect.Click += btnCmbInvertSelect_Click;
            Form.btnOk.Click += btnOk_Click;
            Form.KeyDown += FormSelectParts_KeyDown;
            Form.btnCmbDeselectAll.Click += btnCmbDeselectAll_Click;
            Form.btnCancel.Click += btnCancel_Click;
            Form.tvData.AfterCheck += tvData_AfterCheck;
            Form.btnCollapse.Click += btnCollapse_Click;
            Form.btnDeselectAll.Click += btnDeselectAll_Click;
            Form.btnCmSelectAll.Click += btnContextMenuSelectAll_Click;
            Form.tvData.BeforeCheck += tvData_BeforeCheck;
            Form.btnExpand.Click += btnExpand_Click;
            Form.btnInvertSelect.Click += btnInvertSelect_Click;
        }

        /// <summary>
        /// Removes the same thirteen handlers that HandleEvents adds, one for one; the order of
        /// removal does not matter.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.KeyDown -= FormSelectParts_KeyDown;
            Form.btnCmbDeselectAll.Click -= btnCmbDeselectAll_Click;
            Form.btnOk.Click -= btnOk_Click;
            Form.btnCmbInvertSelect.Click -= btnCmbInvertSelect_Click;
            Form.btnSelectAll.Click -= btnSelectAll_Click;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.tvData.AfterCheck -= tvData_AfterCheck;
            Form.tvData.BeforeCheck -= tvData_BeforeCheck;
            Form.btnCollapse.Click -= btnCollapse_Click;
            Form.btnDeselectAll.Click -= btnDeselectAll_Click;
            Form.btnExpand.Click -= btnExpand_Click;
            Form.btnInvertSelect.Click -= btnInvertSelect_Click;
            Form.btnCmSelectAll.Click -= btnContextMenuSelectAll_Click;
        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(Form.Text);
        }

        /// <summary>
        /// Escape goes through the Cancel button's click, so it is logged and ends the dialog
        /// exactly like a mouse click on Cancel.
        /// </summary>
        private void FormSelectParts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                Form.btnCancel.RaiseClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            try
            {
                // Form.Validate validates the focused control, and only when it passes is
                // DialogResult set, which closes a modally shown dialog.
                if (Form.Validate())
                    Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            try
            {
                // A cancelled dialog reports Abort, not DialogResult.Cancel, to whoever shows it.
                Form.DialogResult = DialogResult.Abort;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            CheckAll(CheckState.Checked);
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            CheckAll(CheckState.Unchecked);
        }

        /// <summary>
        /// Each root has its parts flipped and then its own state recomputed from them.
        /// </summary>
        private void btnInvertSelect_Click(object sender, EventArgs e)
        {
            foreach (Node nodeRoot in Form.tvData.Nodes)
            {
                InvertCheckNodeTree(nodeRoot);
            }
        }

        /// <summary>
        /// With multi-select every selected node is handled, otherwise the single selected node.
        /// The helper accepts only root nodes, so a selected part, or no selection, makes it throw.
        /// </summary>
        private void btnContextMenuSelectAll_Click(object sender, EventArgs e)
        {
            if (Form.tvData.MultiSelect)
            {
                foreach (Node node in Form.tvData.SelectedNodes)
                {
                    CheckSubTreeWithoutThisNodeCheckedState(node, CheckState.Checked);
                }
            }
            else
            {
                CheckSubTreeWithoutThisNodeCheckedState(Form.tvData.SelectedNode, CheckState.Checked);
            }
        }

        private void btnCmbDeselectAll_Click(object sender, EventArgs e)
        {
            if (Form.tvData.MultiSelect)
            {
                foreach (Node node in Form.tvData.SelectedNodes)
                {
                    CheckSubTreeWithoutThisNodeCheckedState(node, CheckState.Unchecked);
                }
            }
            else
            {
                CheckSubTreeWithoutThisNodeCheckedState(Form.tvData.SelectedNode, CheckState.Unchecked);
            }
        }

        private void btnCmbInvertSelect_Click(object sender, EventArgs e)
        {
            if (Form.tvData.MultiSelect)
            {
                foreach (Node node in Form.tvData.SelectedNodes)
                {
                    InvertCheckNodeTree(node);
                }
            }
            else
            {
                InvertCheckNodeTree(Form.tvData.SelectedNode);
            }
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            Form.tvData.ExpandAll();
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            Form.tvData.CollapseAll();
        }

        /// <summary>
        /// Changes whose action is Code are ignored, so the state assignments made below and by the
        /// helpers do not cascade again.
        /// </summary>
        private void tvData_BeforeCheck(object sender, AdvTreeCellBeforeCheckEventArgs e)
        {
            if (e.Action != eTreeAction.Code)
            {
                // The cell's parent is the node whose check box was clicked.
                Node checkedNode = e.Cell.Parent;
                if (checkedNode.Parent == null)
                {
                    // A tri-state root would cycle into Indeterminate. That change is cancelled
                    // and replaced by the opposite of the root's current state, so Checked becomes
                    // Unchecked and the reverse, and a click only toggles.
                    if (e.NewCheckState == CheckState.Indeterminate)
                    {
                        e.Cancel = true;

                        if (checkedNode.CheckState == CheckState.Checked)
                            e.NewCheckState = CheckState.Unchecked;
                        else if (checkedNode.CheckState == CheckState.Unchecked)
                            e.NewCheckState = CheckState.Checked;

                        checkedNode.CheckState = e.NewCheckState;
                    }
                    // e.NewCheckState now holds the root's final state and is copied to each
                    // direct part.
                    foreach (Node node in checkedNode.Nodes)
                    {
                        node.CheckState = e.NewCheckState;
                    }
                }
                else
                {
                    // The part's own state has not changed yet in BeforeCheck, so its pending
                    // state is passed in to compute the root.
                    CheckParentNodes(checkedNode.Parent, checkedNode, e.NewCheckState);
                }
            }
        }

        private void tvData_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            SetButtonOkState();
        }

        /// <summary>
        /// Only second-level nodes count, and the search stops at the first checked part. A checked
        /// root with no parts does not enable OK, and an empty tree returns false.
        /// </summary>
        private bool ValidateCheckedData()
        {
            foreach (Node nodeRoot in Form.tvData.Nodes)
            {
                foreach (Node nodePart in nodeRoot.Nodes)
                {
                    if (nodePart.CheckState == CheckState.Checked)
                    {
                        return true;
                    }
                }
            }
            
            return false;
        }

        private void SetButtonOkState()
        {
            Form.btnOk.Enabled = ValidateCheckedData();
        }

        /// <summary>
        /// Only Checked or Unchecked can be applied. Each root and its direct parts are set to that
        /// state.
        /// </summary>
        private void CheckAll(CheckState state)
        {
            if (state == CheckState.Indeterminate)
                throw new ArgumentOutOfRangeException(aps.aicm(458331));

            foreach (Node node in Form.tvData.Nodes)
            {
                CheckSubTreeWithoutThisNodeCheckedState(node, state);
            }
        }

        /// <summary>
        /// Derives a root's state from its direct parts: the shared state if all agree, otherwise
        /// Indeterminate. A root with no parts is set to Indeterminate. Only root nodes are
        /// accepted.
        /// </summary>
        private static void CheckParentNodes(Node root, Node modifiedChild = null, CheckState? state = null)
        {
            if (root == null)
                throw new ArgumentNullException(aps.aicm(458409));
            if (root.Parent != null)
                throw new ArgumentException(aps.aicm(458429));

            CheckState allChildrenState = CheckState.Indeterminate;

            foreach (Node child in root.Nodes)
            {
                CheckState checkState = child.CheckState;

                // When both a modified part and a state are given, that part is read at its
                // pending state instead of its current one.
                if (modifiedChild != null && state != null)
                {
                    if (child == modifiedChild)
                    {
                        checkState = (CheckState)state;
                    }
                }

                // The first part read sets the candidate state. For parts Checked, Checked,
                // Unchecked the candidate becomes Checked, the second part matches, and the third
                // mismatches.
                if (allChildrenState == CheckState.Indeterminate)
                {
                    allChildrenState = checkState;
                }

                if (allChildrenState != checkState)
                {
                    // One mismatch settles the result, so the loop stops early.
                    allChildrenState = CheckState.Indeterminate;
                    break;
                }
            }
            root.CheckState = allChildrenState;
        }

        private static void InvertCheckNodeTree(Node rootNode)
        {
            if (rootNode == null)
                throw new ArgumentNullException(aps.aicm(458003));
            if (rootNode.Parent != null)
                throw new ArgumentException(aps.aicm(458088));

            InvertCheckChildrenNodes(rootNode);
            // Nulls are passed because the parts have already been flipped, so the root is
            // recomputed from their actual states.
            CheckParentNodes(rootNode, null, null);
        }

        private static void InvertCheckChildrenNodes(Node rootNode)
        {
            if (rootNode == null)
                throw new ArgumentNullException(aps.aicm(458106));
            if (rootNode.Parent != null)
                throw new ArgumentException(aps.aicm(458111));

            // Only direct parts are flipped. An Indeterminate part throws, and the parts before it
            // stay flipped.
            foreach (Node node in rootNode.Nodes)
            {
                if (node.CheckState == CheckState.Checked)
                {
                    node.CheckState = CheckState.Unchecked;
                }
                else if (node.CheckState == CheckState.Unchecked)
                {
                    node.CheckState = CheckState.Checked;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Sets the root itself and each direct part to the same definite state. Levels deeper than
        /// the parts are left as they are. The root ends up consistent with its parts, so no
        /// recompute is needed.
        /// </summary>
        private static void CheckSubTreeWithoutThisNodeCheckedState(Node node, CheckState state)
        {
            if (state == CheckState.Indeterminate)
                throw new ArgumentOutOfRangeException(aps.aicm(458065));
            if (node == null)
                throw new ArgumentNullException(aps.aicm(458071));
            if (node.Parent != null)
                throw new ArgumentException(aps.aicm(458076));

            node.CheckState = state;

            foreach (Node nodePart in node.Nodes)
            {
                nodePart.CheckState = state;
            }
        }

        #endregion

        #region Methodes

        public override void Dispose()
        {
            // The context menu references are cleared and the nodes are removed before
            // base.Dispose, so the nodes passed to the constructor no longer point at this
            // dialog's menu or tree.
            Form.tvData.BeginUpdate();

            foreach (Node nodeRoot in Form.tvData.Nodes)
            {
                nodeRoot.ContextMenu = null;
            }
            Form.tvData.Nodes.Clear();

            Form.tvData.EndUpdate();
            base.Dispose();
        }

        #endregion

    }
}
