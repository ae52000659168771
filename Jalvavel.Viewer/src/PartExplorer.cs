// PartExplorer, the viewer's list of the parts of the open file or folder: no part holds it, so it is written from its
// manager's uses (SelbeRelViewerManager: File, SelectedPart, SelectedPartChanged) after its sibling CadBlocks.
using System;
using System.Drawing;
using DevComponents.AdvTree;
using ValvoNia.UI;
using ElnoRa;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;

namespace Jalvavel.Viewer
{
    /// <summary>
    /// Lists one row per part of File, in the entity's index order, and raises SelectedPartChanged
    /// when another row is selected.
    /// </summary>
    public class PartExplorer : SpUserControl
    {
        #region « Fields & Properties »

        private ViewerEntity file;

        /// <summary>
        /// The loaded file or folder whose parts are listed; null empties the list.
        /// </summary>
        public ViewerEntity File
        {
            get { return file; }
            set
            {
                file = value;
                SetTreeView();
            }
        }

        /// <summary>
        /// The part of the selected row, or null.
        /// </summary>
        public Part SelectedPart
        {
            get
            {
                PartNode node = treeView.SelectedNode as PartNode;
                return node != null ? node.Part : null;
            }
            set
            {
                PartNode found = null;
                foreach (Node node in treeView.Nodes)
                {
                    if (node is PartNode && ((PartNode)node).Part == value)
                        found = (PartNode)node;
                }
                treeView.SelectedNode = found;
            }
        }

        public event EventHandler SelectedPartChanged;

        #endregion

        #region « Constructors »

        public PartExplorer()
        {
            InitializeComponents();
            treeView.SelectionChanged += OnSelectionChanged;
        }

        #endregion

        #region « Methodes »

        private void SetTreeView()
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            if (file != null)
            {
                for (int i = 0; i < file.Count; i++)
                {
                    treeView.Nodes.Add(new PartNode(file[i]));
                }
            }
            treeView.EndUpdate();
            treeView.RecalcLayout();
            treeView.Refresh();
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (SelectedPartChanged != null)
                SelectedPartChanged(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private SpTreeView treeView;
        private DevComponents.AdvTree.ColumnHeader nodesColumnHeaderName;

        private void InitializeComponents()
        {
            this.treeView = new SpTreeView();
            this.nodesColumnHeaderName = new DevComponents.AdvTree.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeView.BackColor = System.Drawing.SystemColors.Window;
            this.treeView.Columns.Add(this.nodesColumnHeaderName);
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.DragDropEnabled = false;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(250, 375);
            this.treeView.TabIndex = 0;
            // 
            // nodesColumnHeaderName
            // 
            this.nodesColumnHeaderName.Name = "nodesColumnHeaderName";
            this.nodesColumnHeaderName.Text = "Name";
            this.nodesColumnHeaderName.Width.Absolute = 200;
            // 
            // PartExplorer
            // 
            this.Controls.Add(this.treeView);
            this.Name = "PartExplorer";
            this.Size = new System.Drawing.Size(250, 375);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// One tree row for a part, showing its name.
    /// </summary>
    internal class PartNode : Node
    {
        private Part part;

        internal Part Part
        {
            get { return part; }
        }

        internal PartNode(Part part)
        {
            this.part = part;
            this.Text = part != null ? part.Name : string.Empty;
            this.Name = this.Text;
        }
    }
}
