/*
 * Shows a dictionary of Eyeshot blocks as a four-column checkable tree, one row per entry, and
 * raises an event when a row's check box changes. Assigning Blocks rebuilds every row and then
 * recolours the tree: white when a dictionary is present, the current style colour when it is
 * null. The tree's AfterCheck handler wraps the affected BlockNode in BlockNodeEventArgs and
 * passes it to SelectedBlockCheckedChanged subscribers. BlockNode creates its name, description
 * and entity-count cells once and rewrites their text each time a block is assigned. The control
 * subscribes to a static style-change event when it is built and unsubscribes in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.UI.Variables;

namespace Jalvavel.Viewer
{
    public class CadBlocks : SpUserControl
    {
        #region « Fields & Properties »

        /// <summary>
        /// Null until Blocks is assigned, and null again if null is assigned. The tree is only
        /// rebuilt through the Blocks setter, so changing this dictionary in place leaves the rows
        /// showing the old contents.
        /// </summary>
        private Dictionary<string, devDept.Eyeshot.Block> Dblocks;

        // ------
        public Dictionary<string, devDept.Eyeshot.Block> Blocks
        {
            get { return Dblocks; }
            set
            {
                // The field must be stored first because both SetTreeView and ShowDetails read
                // Dblocks. Assigning null clears every row and switches to the style background.
                Dblocks = value;
                SetTreeView();
                ShowDetails();
            }
        }

        // ------
        internal event BlockNodeEventHandler SelectedBlockCheckedChanged;

        #endregion

        #region « Constructors »

        public CadBlocks()
        {
            // Must run first: treeView only exists after this call, so subscribing to AfterCheck
            // or calling ShowDetails earlier would dereference a null field.
            InitializeComponents();

            // A static event keeps a reference to this control until Dispose removes the handler.
            Variables.SoftStyleChanged += SoftStyleChangedHandler;
            // Dblocks is still null here, so the empty control starts with the style background.
            ShowDetails();
            treeView.AfterCheck += OnCheckBoxCheckedChanged;
            Dblocks = null;
        }

        #endregion

        #region « Methodes »

        protected virtual void SoftStyleChangedHandler(object sender, System.EventArgs e)
        {
            ShowDetails();
        }

        // ------
        private void ShowDetails()
        {
            // Only null counts as having no data. An empty dictionary still gets the white
            // background, even though it produces no rows.
            if (Dblocks != null)
                treeView.BackColor = Color.White;
            else
                treeView.BackColor = Variables.ColorTable.TabControl.Default.BottomBackground.End;

            treeView.RecalcLayout();
            treeView.Refresh();
        }

        // ------
        private void SetTreeView()
        {
            // Batches the clear and the additions so the tree is not laid out again after each
            // node.
            treeView.BeginUpdate();

            // Clearing first makes each assignment replace the rows instead of appending to them.
            treeView.Nodes.Clear();
            if (Dblocks != null)
            {
                // Rows follow the dictionary's enumeration order. A key whose block is null still
                // gets a row, with an empty description and "None" as its count.
                foreach (string key in Dblocks.Keys)
                {
                    BlockNode node = new BlockNode(Dblocks[key], key);
                    treeView.Nodes.Add(node);
                }
            }
            treeView.EndUpdate();
            treeView.RecalcLayout();
            treeView.Refresh();
        }

        // ------
        private void OnCheckBoxCheckedChanged(object sender, AdvTreeCellEventArgs e)
        {
            // Only cells whose parent is a BlockNode raise the event. Checking and unchecking both
            // pass through here, so subscribers read the node's Checked state to tell which one
            // happened.
            if (e.Cell != null && e.Cell.Parent != null && e.Cell.Parent is BlockNode)
                NotifySelectedBlockCheckedChanged((BlockNode)e.Cell.Parent);
        }

        // ------
        private void NotifySelectedBlockCheckedChanged(BlockNode node)
        {
            // With no subscribers, a check change has no effect outside the tree.
            if (SelectedBlockCheckedChanged != null)
                SelectedBlockCheckedChanged(this, new BlockNodeEventArgs(node));
        }

        // ------
        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, so the static event drops its reference to
            // this control in both paths.
            Variables.SoftStyleChanged -= SoftStyleChangedHandler;

            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ------
        private System.ComponentModel.IContainer components;
        private SpTreeView treeView;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.AdvTree.ColumnHeader nodesColumnHeaderCheck;
        private DevComponents.AdvTree.ColumnHeader nodesColumnHeaderName;
        private DevComponents.AdvTree.ColumnHeader nodesColumnHeaderDescr;
        private DevComponents.AdvTree.ColumnHeader nodesColumnHeaderCount;

        private void InitializeComponents()
        {
            this.treeView = new SpTreeView();
            this.nodesColumnHeaderCheck = new DevComponents.AdvTree.ColumnHeader();
            this.nodesColumnHeaderName = new DevComponents.AdvTree.ColumnHeader();
            this.nodesColumnHeaderDescr = new DevComponents.AdvTree.ColumnHeader();
            this.nodesColumnHeaderCount = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();

            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeView.AllowDrop = true;
            this.treeView.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.treeView.BackgroundStyle.Class = "TreeBorderKey";
            this.treeView.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType.Square);
            // The order of the column headers must match the order in which BlockNode adds its
            // cells. The node's own check-box cell falls under the first, untitled column, and the
            // name, description and count cells follow it.
            this.treeView.Columns.Add(this.nodesColumnHeaderCheck);
            this.treeView.Columns.Add(this.nodesColumnHeaderName);
            this.treeView.Columns.Add(this.nodesColumnHeaderDescr);
            this.treeView.Columns.Add(this.nodesColumnHeaderCount);
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.DragDropEnabled = false;
            this.treeView.DragDropNodeCopyEnabled = false;
            this.treeView.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.NodesConnector = this.nodeConnector2;
            this.treeView.NodeStyle = this.elementStyle2;
            this.treeView.PathSeparator = ";";
            this.treeView.Size = new System.Drawing.Size(482, 375);
            this.treeView.Styles.Add(this.elementStyle2);
            this.treeView.TabIndex = 0;
            // 
            // nodesColumnHeaderCheck
            // 
            this.nodesColumnHeaderCheck.Name = "nodesColumnHeaderCheck";
            this.nodesColumnHeaderCheck.Width.Absolute = 50;
            // 
            // nodesColumnHeaderName
            // 
            this.nodesColumnHeaderName.Name = "nodesColumnHeaderName";
            this.nodesColumnHeaderName.Text = "Name";
            this.nodesColumnHeaderName.Width.Absolute = 100;
            // 
            // nodesColumnHeaderDescr
            // 
            this.nodesColumnHeaderDescr.Name = "nodesColumnHeaderDescr";
            this.nodesColumnHeaderDescr.Text = "Description";
            this.nodesColumnHeaderDescr.Width.Absolute = 120;
            // 
            // nodesColumnHeaderCount
            // 
            this.nodesColumnHeaderCount.Name = "nodesColumnHeaderCount";
            this.nodesColumnHeaderCount.Text = "Entities";
            this.nodesColumnHeaderCount.Width.Absolute = 60;
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // ElrenoChar
            // 
            this.Controls.Add(this.treeView);
            this.Name = "ElrenoChar";
            this.Size = new System.Drawing.Size(482, 375);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Tree row for one block. It keeps the dictionary key and the block, and displays them across
    /// the name, description and entity-count columns.
    /// </summary>
    internal class BlockNode : Node
    {
        #region « Fields & Properties »

        private devDept.Eyeshot.Block block;
        private string key;

        // ------
        private Cell cellName, cellDescription, cellCount;

        // ------
        internal devDept.Eyeshot.Block Block
        {
            get { return block; }
            // Reassigning runs the same path as the constructor. It resets Checked to true and
            // rewrites every cell, but reuses the existing cells.
            set { SetBlock(value); }
        }

        // ------
        public string Key
        {
            get { return key; }
        }

        #endregion

        #region « Constructors »

        /// <summary>
        /// The key defaults to an empty string, which shows a parenthesised translated placeholder
        /// in the Name column.
        /// </summary>
        internal BlockNode (devDept.Eyeshot.Block block, string key="")
        {
            this.key = key;
            SetBlock(block);
        }

        #endregion

        #region « Methodes »

        /// <summary>
        /// The key is not changed here, so replacing the block keeps the row's name and only
        /// updates the description and count.
        /// </summary>
        private void SetBlock(devDept.Eyeshot.Block block)
        {
            this.block = block;
            this.Name = key;
            this.Text = string.Empty;
            // Every assignment checks the row again, so an unchecked state is lost when the block
            // is replaced.
            this.CheckBoxVisible = true;
            this.Checked = true;

            // Each cell is created only on the first call. Later calls reuse it, so the row always
            // holds exactly three added cells in column order. Reordering these steps would move
            // text under the wrong headers.
            if (cellName == null)
            {
                cellName = new Cell();
                this.Cells.Add(cellName);
            }
            if (!String.IsNullOrEmpty(Key))
                cellName.Text = key;
            else
                cellName.Text = String.Format("({0})", Traduction.TradWord("None"));

            if (cellDescription == null)
            {
                cellDescription = new Cell();
                this.Cells.Add(cellDescription);
            }
            if (block != null)
                cellDescription.Text = block.Description;
            else
                cellDescription.Text = string.Empty;

            if (cellCount == null)
            {
                cellCount = new Cell();
                this.Cells.Add(cellCount);
            }
            // For example, a block with five entities shows "5". Both a null entity list and a
            // null block show the untranslated literal "None", unlike the translated Name
            // placeholder.
            if (block != null)
                cellCount.Text = block.Entities == null ? "None" : block.Entities.Count.ToString();
            else
                cellCount.Text = "None";
        }

        #endregion
    }

    /// <summary>
    /// Carries the row whose check box changed. The node is set once in the constructor and is
    /// read-only afterwards.
    /// </summary>
    internal class BlockNodeEventArgs : EventArgs
    {
        #region « Fields & Properties »

        private BlockNode node;

        // ------
        internal BlockNode Node
        {
            get { return node; }
        }

        #endregion

        #region « Constructor »

        internal BlockNodeEventArgs(BlockNode node)
        {
            this.node = node;
        }
        #endregion
    }
}
