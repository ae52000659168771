// CadEntities, the viewer's entity list: no part holds it, so it is written from its manager's uses
// (SelbeRelViewerManager: Entities, SelectedEntityCheckedChanged, e.Node.Entity, e.Node.Checked) after its sibling CadBlocks.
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
    /// Lists one checked row per entity in Entities and raises SelectedEntityCheckedChanged when a
    /// row's check box changes.
    /// </summary>
    public class CadEntities : SpUserControl
    {
        #region « Fields & Properties »

        private List<devDept.Eyeshot.Entities.Entity> Dentities;

        // ------
        public List<devDept.Eyeshot.Entities.Entity> Entities
        {
            get { return Dentities; }
            set
            {
                Dentities = value;
                SetTreeView();
                ShowDetails();
            }
        }

        // ------
        internal event EntityNodeEventHandler SelectedEntityCheckedChanged;

        #endregion

        #region « Constructors »

        public CadEntities()
        {
            InitializeComponents();

            Variables.SoftStyleChanged += SoftStyleChangedHandler;
            ShowDetails();
            treeView.AfterCheck += OnCheckBoxCheckedChanged;
            Dentities = null;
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
            if (Dentities != null)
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
            if (Dentities != null)
            {
                foreach (devDept.Eyeshot.Entities.Entity entity in Dentities)
                {
                    EntityNode node = new EntityNode(entity);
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
            if (e.Cell != null && e.Cell.Parent != null && e.Cell.Parent is EntityNode)
                NotifySelectedEntityCheckedChanged((EntityNode)e.Cell.Parent);
        }

        // ------
        private void NotifySelectedEntityCheckedChanged(EntityNode node)
        {
            if (SelectedEntityCheckedChanged != null)
                SelectedEntityCheckedChanged(this, new EntityNodeEventArgs(node));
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
        private DevComponents.AdvTree.ColumnHeader nodesColumnHeaderLayer;

        private void InitializeComponents()
        {
            this.treeView = new SpTreeView();
            this.nodesColumnHeaderCheck = new DevComponents.AdvTree.ColumnHeader();
            this.nodesColumnHeaderName = new DevComponents.AdvTree.ColumnHeader();
            this.nodesColumnHeaderLayer = new DevComponents.AdvTree.ColumnHeader();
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
            this.treeView.Columns.Add(this.nodesColumnHeaderLayer);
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
            // nodesColumnHeaderLayer
            // 
            this.nodesColumnHeaderLayer.Name = "nodesColumnHeaderLayer";
            this.nodesColumnHeaderLayer.Text = "Layer";
            this.nodesColumnHeaderLayer.Width.Absolute = 80;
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
            // CadEntities
            // 
            this.Controls.Add(this.treeView);
            this.Name = "CadEntities";
            this.Size = new System.Drawing.Size(482, 375);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// One tree row for an entity: its check box, then its kind and its layer.
    /// </summary>
    internal class EntityNode : Node
    {
        private devDept.Eyeshot.Entities.Entity entity;
        private Cell cellName, cellLayer;

        internal devDept.Eyeshot.Entities.Entity Entity
        {
            get { return entity; }
        }

        internal EntityNode(devDept.Eyeshot.Entities.Entity entity)
        {
            this.entity = entity;
            this.Text = string.Empty;
            this.CheckBoxVisible = true;
            // A hidden entity starts unchecked, so the row shows what the view shows.
            this.Checked = entity == null || entity.Visible;

            cellName = new Cell();
            this.Cells.Add(cellName);
            if (entity != null)
                cellName.Text = entity.GetType().Name;
            else
                cellName.Text = String.Format("({0})", Traduction.TradWord("None"));
            this.Name = cellName.Text;

            cellLayer = new Cell();
            this.Cells.Add(cellLayer);
            cellLayer.Text = entity != null ? entity.LayerName : string.Empty;
        }
    }

    /// <summary>
    /// Carries the row whose check box changed. The row's Checked value gives the new state.
    /// </summary>
    internal class EntityNodeEventArgs : EventArgs
    {
        private EntityNode node;

        internal EntityNode Node
        {
            get { return node; }
        }

        internal EntityNodeEventArgs(EntityNode node)
        {
            this.node = node;
        }
    }
}
