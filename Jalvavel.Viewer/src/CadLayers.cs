// CadLayers, the viewer's layer list: no part holds it, so it is written from its manager's uses
// (SelbeRelViewerManager: Layers, SelectedLayerCheckedChanged, e.Node.Layer, e.Node.Checked) after its sibling CadBlocks.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.UI.Variables;

namespace Jalvavel.Viewer
{
    /// <summary>
    /// Lists one checked row per layer in Layers and raises SelectedLayerCheckedChanged when a
    /// row's check box changes.
    /// </summary>
    public class CadLayers : SpUserControl
    {
        #region « Fields & Properties »

        private List<devDept.Eyeshot.Layer> Dlayers;

        // ------
        public List<devDept.Eyeshot.Layer> Layers
        {
            get { return Dlayers; }
            set
            {
                Dlayers = value;
                SetTreeView();
                ShowDetails();
            }
        }

        // ------
        internal event LayerNodeEventHandler SelectedLayerCheckedChanged;

        #endregion

        #region « Constructors »

        public CadLayers()
        {
            InitializeComponents();

            Variables.SoftStyleChanged += SoftStyleChangedHandler;
            ShowDetails();
            treeView.AfterCheck += OnCheckBoxCheckedChanged;
            Dlayers = null;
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
            if (Dlayers != null)
                treeView.BackColor = Color.White;
            else
                treeView.BackColor = Variables.ColorTable.TabControl.Default.BottomBackground.End;

            treeView.RecalcLayout();
            treeView.Refresh();
        }

        // ------
        private void SetTreeView()
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            if (Dlayers != null)
            {
                foreach (devDept.Eyeshot.Layer layer in Dlayers)
                {
                    LayerNode node = new LayerNode(layer);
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
            if (e.Cell != null && e.Cell.Parent != null && e.Cell.Parent is LayerNode)
                NotifySelectedLayerCheckedChanged((LayerNode)e.Cell.Parent);
        }

        // ------
        private void NotifySelectedLayerCheckedChanged(LayerNode node)
        {
            if (SelectedLayerCheckedChanged != null)
                SelectedLayerCheckedChanged(this, new LayerNodeEventArgs(node));
        }

        // ------
        protected override void Dispose(bool disposing)
        {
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
        private DevComponents.AdvTree.NodeConnector nodeConnector;
        private DevComponents.DotNetBar.ElementStyle elementStyle;
        private DevComponents.AdvTree.ColumnHeader nodesColumnHeaderCheck;
        private DevComponents.AdvTree.ColumnHeader nodesColumnHeaderName;
        private DevComponents.AdvTree.ColumnHeader nodesColumnHeaderColor;

        private void InitializeComponents()
        {
            this.treeView = new SpTreeView();
            this.nodesColumnHeaderCheck = new DevComponents.AdvTree.ColumnHeader();
            this.nodesColumnHeaderName = new DevComponents.AdvTree.ColumnHeader();
            this.nodesColumnHeaderColor = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle = new DevComponents.DotNetBar.ElementStyle();

            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeView.BackColor = System.Drawing.SystemColors.Window;
            this.treeView.BackgroundStyle.Class = "TreeBorderKey";
            this.treeView.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType.Square);
            this.treeView.Columns.Add(this.nodesColumnHeaderCheck);
            this.treeView.Columns.Add(this.nodesColumnHeaderName);
            this.treeView.Columns.Add(this.nodesColumnHeaderColor);
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.DragDropEnabled = false;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.NodesConnector = this.nodeConnector;
            this.treeView.NodeStyle = this.elementStyle;
            this.treeView.PathSeparator = ";";
            this.treeView.Size = new System.Drawing.Size(482, 375);
            this.treeView.Styles.Add(this.elementStyle);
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
            this.nodesColumnHeaderName.Width.Absolute = 150;
            // 
            // nodesColumnHeaderColor
            // 
            this.nodesColumnHeaderColor.Name = "nodesColumnHeaderColor";
            this.nodesColumnHeaderColor.Text = "Color";
            this.nodesColumnHeaderColor.Width.Absolute = 80;
            // 
            // nodeConnector
            // 
            this.nodeConnector.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle
            // 
            this.elementStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle.Name = "elementStyle";
            this.elementStyle.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // CadLayers
            // 
            this.Controls.Add(this.treeView);
            this.Name = "CadLayers";
            this.Size = new System.Drawing.Size(482, 375);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// One tree row for a layer: its check box, then its name and colour.
    /// </summary>
    internal class LayerNode : Node
    {
        private devDept.Eyeshot.Layer layer;
        private Cell cellName, cellColor;

        internal devDept.Eyeshot.Layer Layer
        {
            get { return layer; }
        }

        internal LayerNode(devDept.Eyeshot.Layer layer)
        {
            this.layer = layer;
            this.Name = layer != null ? layer.Name : string.Empty;
            this.Text = string.Empty;
            this.CheckBoxVisible = true;
            // A hidden layer starts unchecked, so the row shows what the view shows.
            this.Checked = layer == null || layer.Visible;

            cellName = new Cell();
            this.Cells.Add(cellName);
            if (layer != null && !String.IsNullOrEmpty(layer.Name))
                cellName.Text = layer.Name;
            else
                cellName.Text = String.Format("({0})", Traduction.TradWord("None"));

            cellColor = new Cell();
            this.Cells.Add(cellColor);
            cellColor.Text = layer != null ? layer.Color.Name : string.Empty;
        }
    }

    /// <summary>
    /// Carries the row whose check box changed. The row's Checked value gives the new state.
    /// </summary>
    internal class LayerNodeEventArgs : EventArgs
    {
        private LayerNode node;

        internal LayerNode Node
        {
            get { return node; }
        }

        internal LayerNodeEventArgs(LayerNode node)
        {
            this.node = node;
        }
    }
}
