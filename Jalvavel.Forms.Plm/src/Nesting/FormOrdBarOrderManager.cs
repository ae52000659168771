/*
 * Lets the user reorder the distinct groups of nest bar rows, keyed by one of two columns, and
 * writes the chosen order back into those rows. The constructor picks the lookup table and column
 * names from fieldOrd. On Shown, the tree gets one top-level node per group, tagged with its key.
 * Keys and drag-and-drop rearrange the nodes, and OK numbers them from 1 in tree order and stores
 * each number in fieldOrd of every row of that group. The drag checks keep the tree flat, which
 * the OK pass relies on, since it walks only top-level nodes.
 */
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.OptimizeCuttingView;
using AdvTreeNode = DevComponents.AdvTree.Node;
using Keys = System.Windows.Forms.Keys;

namespace Jalvavel.Forms.Plm.Nesting;

public class FormOrdBarOrderManager : FormBaseDialogManager<FormOrdBarOrder>
{
    private OptimizeCuttingViewTable optimizeCuttingViewTable;
    /// <summary>
    /// Column of NestBarTable that receives the new positions; it also selects which lookup table
    /// and column pair the constructor uses.
    /// </summary>
    private string fieldOrd;
    /// <summary>
    /// Table whose primary key lookup turns a group key into the text shown on a node.
    /// </summary>
    private SOLVEVAN_Table description;
    /// <summary>
    /// Column of the nest bar rows holding the group key.
    /// </summary>
    private string descriptionName = string.Empty;
    /// <summary>
    /// Column of description whose value becomes a node's text.
    /// </summary>
    private string descriptionValue = string.Empty;

    public FormOrdBarOrderManager(OptimizeCuttingViewTable optimizeCuttingViewTable, string fieldOrd)
    {
        form.Text = form.Text.TradWord();
        this.optimizeCuttingViewTable = optimizeCuttingViewTable;
        this.fieldOrd = fieldOrd;
        // For a fieldOrd matching neither value, description stays null and both column names stay
        // empty.
        if (this.fieldOrd == aps.aicm(454197))
        {
            description = this.optimizeCuttingViewTable.WsTable;
            descriptionName = aps.aicm(454148);
            descriptionValue = aps.aicm(454154);
        }
        else if (this.fieldOrd == aps.aicm(454204))
        {
            description = this.optimizeCuttingViewTable.ProfileTable;
            descriptionName = aps.aicm(454171);
            descriptionValue = aps.aicm(454242);
        }
    }

    protected override void HandleEvents()
    {
        form.Shown += FormOrdBarOrder_Shown;
        form.btnOK.Click += BtnOk_Click;
        form.tvWs.BeforeNodeDrop += TvWs_BeforeNodeDrop;
        form.tvWs.NodeDragFeedback += TvWs_NodeDragFeedback;
        form.btnCancel.Click += BtnCancel_Click;
        Form.KeyDown += Form_KeyDown;
        form.tvWs.KeyDown += TvWs_KeyDown;
    }

    protected override void UnhandleEvents()
    {
        form.Shown -= FormOrdBarOrder_Shown;
        form.tvWs.KeyDown -= TvWs_KeyDown;
        Form.KeyDown -= Form_KeyDown;
        form.btnCancel.Click -= BtnCancel_Click;
        form.tvWs.NodeDragFeedback -= TvWs_NodeDragFeedback;
        form.tvWs.BeforeNodeDrop -= TvWs_BeforeNodeDrop;
        form.btnOK.Click -= BtnOk_Click;
    }

    private void FormOrdBarOrder_Shown(object sender, EventArgs e)
    {
        // Rows come back in an order built from fieldOrd and descriptionName, which keeps rows of
        // one group adjacent for the loop below.
        var dr = optimizeCuttingViewTable.NestBarTable.SelectDataRows(string.Empty, fieldOrd + aps.aicm(454250) + descriptionName);
        int last = -1;
        for (int i = 0; i < dr.Length;i++)
        {
            var row = dr[i];
            int value = row[descriptionName].ToInt32();
            // Only consecutive repeats are skipped, and non-positive keys are ignored without
            // resetting last, so keys 3, 3, 5, 0, 5 give nodes for 3 and 5 only.
            if (value != last && value > 0)
            {
                AdvTreeNode item = new AdvTreeNode(description.FindPrimaryKey(value)[descriptionValue].ToString());
                form.tvWs.Nodes.Add(item);
                // The raw key is kept so BtnOk_Click can select this group's rows again.
                item.Tag = row[descriptionName];
                last = value;
            }
        }
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
        Log.WriteLog(LogEventType.Info, aps.aicm(454317));
        Form.DialogResult = DialogResult.Cancel;
    }

    private void BtnOk_Click(object sender, EventArgs e)
    {
        Log.WriteLog(LogEventType.Info, aps.aicm(454300));
        // Positions start at 1 and rise by one per top-level node, so three nodes give 1, 2 and 3
        // to their rows.
        int posOrd = 1;
        foreach (AdvTreeNode item in form.tvWs.Nodes)
        {
            // Selects every row whose key equals this node's tag, so all rows of one group share
            // one position.
            var rows = optimizeCuttingViewTable.NestBarTable.SelectDataRows(descriptionName + aps.aicm(454388) + item.Tag.ToInt32(0));
            for (int i = 0; i < rows.Length; i++)
            {
                var row = rows[i];
                row[fieldOrd] = posOrd;
            }

            posOrd++;
        }
        Form.DialogResult = DialogResult.OK;
    }

    private void TvWs_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
    {
        // Any drop that would give the node a parent is cancelled, keeping every node at the top
        // level.
        if (e.NewParentNode != null)
        {
            e.Cancel = true;
        }
    }

    private void TvWs_NodeDragFeedback(object? sender, TreeDragFeedbackEventArgs e)
    {
        // Drops show as allowed only for nodes of this tree landing at the top level.
        e.AllowDrop = e.DragNode.TreeControl == form.tvWs && e.ParentNode == null;
    }

    private void TvWs_KeyDown(object? sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            // Every move needs neither Ctrl nor Shift; Up and Down shift the selected node one
            // step.
            case Keys.Up when !e.Control && !e.Shift:
                BtnUp(null, new EventArgs());
                break;
            case Keys.Down when !e.Control && !e.Shift:
                BtnDown(null, new EventArgs());
                break;
            // Page Down sends the selected node to the end, unless it is already last, and keeps
            // it selected.
            case Keys.Next when !e.Control && !e.Shift:
            {
                AdvTreeNode node = form.tvWs.SelectedNode;
                if (node != null && node.Index != (form.tvWs.Nodes.Count - 1))
                {
                    form.tvWs.Nodes.Remove(node);
                    form.tvWs.Nodes.Add(node);
                    form.tvWs.SelectedIndex = form.tvWs.Nodes.Count - 1;
                    break;
                }

                break;
            }
            // Page Up sends the selected node to the front, unless it is already first, and
            // selects it there.
            case Keys.Prior when !e.Control && !e.Shift:
            {
                AdvTreeNode node = form.tvWs.SelectedNode;
                if (node != null && node.Index > 0)
                {
                    form.tvWs.Nodes.Remove(node);
                    form.tvWs.Nodes.Insert(0, node);
                    form.tvWs.SelectedIndex = 0;
                }

                break;
            }
        }
    }

    private void BtnUp(object? sender, EventArgs e)
    {
        AdvTreeNode node = form.tvWs.SelectedNode;
        if (node != null)
        {
            int index = node.Index;
            // Moves only when the node is not already first; the selection follows it to index -
            // 1.
            if (node != null && index > 0)
            {
                form.tvWs.Nodes.Insert(index - 1, node);
                form.tvWs.Nodes.Remove(node);
                form.tvWs.SelectedIndex = index - 1;
            }
        }
    }

    private void BtnDown(object? sender, EventArgs e)
    {
        AdvTreeNode node = form.tvWs.SelectedNode;
        if (node != null)
        {
            int index = node.Index;
            // Moves only when the node is not already last; the selection follows it to index + 1.
            if (node != null && (index < (form.tvWs.Nodes.Count - 1)))
            {
                form.tvWs.Nodes.Insert(index + 1, node);
                form.tvWs.Nodes.Remove(node);
                form.tvWs.SelectedIndex = index + 1;
            }
        }
    }

    void Form_KeyDown(object? sender, KeyEventArgs e)
    {
        // KeyData includes modifiers, so only bare Escape and Return match, and each fires its
        // button only while that button is enabled.
        switch (e.KeyData)
        {
            case Keys.Escape when form.btnCancel.Enabled:
                form.btnCancel.RaiseClick();
                break;

            case Keys.Return when form.btnOK.Enabled:
                form.btnOK.RaiseClick();
                break;
        }
    }

}
