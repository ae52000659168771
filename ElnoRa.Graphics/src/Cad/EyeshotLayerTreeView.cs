/*
 * A WinForms user control that mirrors the layers of an Eyeshot viewport as nodes in a
 * multi-select tree, optionally with each layer's entities as child nodes. Assigning
 * ViewportEyeshot subscribes to the viewport's work events: WorkUnitStart turns on the tree's wait
 * animation, and WorkCompleted rebuilds the whole tree and then turns the animation off. Pressing
 * space on selected nodes flips their check state, and a mouse selection in the tree replaces the
 * viewport's entity selection. A visibility change on any layer or entity node refreshes both the
 * tree and the viewport.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics.Viewports;
using ValvoNia.UI;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

#endregion

namespace ElnoRa.Graphics.Cad
{
    public class EyeshotLayerTreeView : SpUserControl
    {
        #region Fields

        private ViewportEyeshot _viewportEyeshot;
        private bool _showSubItems;
        /// <summary>
        /// Set to the viewport's entity count at the end of every rebuild.
        /// </summary>
        private double _lastCollectionEntityCount;
        /// <summary>
        /// Set to the viewport's layer count at the end of every rebuild.
        /// </summary>
        private double _lastCollectionLayerCount;

        private IContainer components;
        private SpTreeView _treeView;
        private NodeConnector _nodeConnector;
        private ElementStyle _elementStyle;
        private DevComponents.AdvTree.ColumnHeader _columnHeader1;
        private DevComponents.AdvTree.ColumnHeader _columnHeader2;
        private DevComponents.AdvTree.ColumnHeader _columnHeader3;
        private DevComponents.AdvTree.Node _node;
        private CheckBoxItem _checkBoxItem;
        internal TreeViewConfigManager treeViewConfigManager;

        #endregion


        #region Properties

        [Description("Viewport Eyeshot du formulaire")]
        public ViewportEyeshot ViewportEyeshot
        {
            get { return _viewportEyeshot; }
            // The old viewport is detached before the new one is attached, so a replaced viewport
            // no longer triggers rebuilds and reassigning the same viewport does not leave a
            // duplicate subscription.
            set
            {
                if (_viewportEyeshot != null)
                {
                    _viewportEyeshot.WorkCompleted -= ViewportEyeshotLayerTreeView_WorkCompleted;
                    _viewportEyeshot.WorkUnitStart -= _viewportEyeshot_WorkUnitStart;
                }
                _viewportEyeshot = value;
                if (_viewportEyeshot != null)
                {
                    _viewportEyeshot.WorkCompleted += ViewportEyeshotLayerTreeView_WorkCompleted;
                    _viewportEyeshot.WorkUnitStart += _viewportEyeshot_WorkUnitStart;
                }
            }
        }

        [Description("Indique si on souhaite afficher les entités présente dans chaque calque")]
        public bool ShowSubItems
        {
            get { return _showSubItems; }
            set
            {
                _showSubItems = value;
            }
        }

        #endregion


        #region Constructeur

        public EyeshotLayerTreeView()
        {
            InitializeComponent();

            _treeView.KeyPress += new KeyPressEventHandler(_treeView_KeyPress);
            _treeView.CellSelected += new AdvTreeCellEventHandler(_treeView_CellSelected);
            // The wait animation stays on until the first WorkCompleted rebuild or an explicit
            // UpdateTree call turns it off.
            _treeView.EnableWaitAnim = true;
        }

        void _viewportEyeshot_WorkUnitStart(object sender, EventArgs e)
        {
            _treeView.EnableWaitAnim = true;
        }

        #endregion


        #region Méthodes

        private void ViewportEyeshotLayerTreeView_WorkCompleted(object sender, devDept.WorkCompletedEventArgs e)
        {
            // The animation brackets a full rebuild, which can be long when ShowSubItems adds one
            // node per entity.
            _treeView.EnableWaitAnim = true;
            UpdateTreeViewWithLayers();
            _treeView.EnableWaitAnim = false;
        }

        /// <summary>
        /// This event is fired by the TreeView and it changes the visibility of the entities related to the nodes selected in the TreeView.
        /// </summary>
        private void _treeView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The first selected node's current Visible value sets the target for every selected
            // node; for example, if the first node is visible, all selected nodes get false. The
            // second argument is true only for the last selected node.
            if (e.KeyChar == ' ')
            {
                // We store the state of the first node
                bool newState = false;
                // BeginUpdate and EndUpdate batch the redraws from all the check changes into one.
                _treeView.BeginUpdate();
                for (int i = 0; i < _treeView.SelectedNodes.Count; i++)
                {
                    SpNode node = _treeView.SelectedNodes[i] as SpNode;

                    // We change the check state of all selected nodes
                    if (node is EntityNode)
                    {
                        // We update the state of the first node because the new state of the others depends on this one.
                        if (i == 0)
                            newState = (node as EntityNode).Entity.Visible;
                        (node as EntityNode).CheckNode(!newState, i == _treeView.SelectedNodes.Count - 1);
                    }
                    else if (node is LayerNode)
                    {
                        if (i == 0)
                            newState = (node as LayerNode).Layer.Visible;
                        // If one Layer node is selected and has submenus, we update the check state of all of the node's children AND of the node itself.
                        (node as LayerNode).CheckNode(!newState, i == _treeView.SelectedNodes.Count - 1, true);
                    }
                }
                _treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Shared by layer and entity nodes; RefreshViewport is called with false.
        /// </summary>
        void LayerNode_VisibleChanged(object sender, EventArgs e)
        {
            _treeView.Refresh();
            _viewportEyeshot.RefreshViewport(false);
        }

        /// <summary>
        /// We keep a list of all Entities contained in the nodes selected in the TreeView and select them in the Viewport
        /// </summary>
        private void _treeView_CellSelected(object sender, AdvTreeCellEventArgs e)
        {
            // Only mouse selections reach the viewport; keyboard navigation leaves the viewport
            // selection untouched.
            if (e.Action == eTreeAction.Mouse)
            {
                if (_viewportEyeshot.ActivateSelection)
                {
                    IGraphicSelector viewport = _viewportEyeshot;

                    List<Entity> entToSelect = new List<Entity>();
                    // The selection is cleared first, so the viewport ends up holding exactly the
                    // entities behind the current tree selection.
                    viewport.ClearSelection();
                    foreach (SpNode node in _treeView.SelectedNodes)
                    {
                        if (node is LayerNode)
                        {
                            // A layer contributes the entities of its child nodes, so with
                            // ShowSubItems off a selected layer adds nothing.
                            foreach (EntityNode entNode in node.Nodes)
                                entToSelect.Add(entNode.Entity);
                        }
                        else if(node is EntityNode)
                            entToSelect.Add((node as EntityNode).Entity);
                    }
                    viewport.SelectEntity(entToSelect);

                    _viewportEyeshot.Refresh();
                }
            }
        }

        /// <summary>
        /// Discards and recreates every node. The optional map restores each layer node's Expanded
        /// flag by Layer key; the callers in this control pass none.
        /// </summary>
        private void UpdateTreeViewWithLayers(Dictionary<Layer, bool> layersExpandStateDictionary = null)
        {
            if (_viewportEyeshot != null)
            {
                // counter tracks each added layer node's index among the root nodes. Reserved
                // layers are skipped without incrementing it, so for layers "0", "Walls", "Doors"
                // the map gets WALLS→0 and DOORS→1.
                int counter = 0;
                Dictionary<string, int> layerNames = new Dictionary<string, int>();

                _treeView.BeginUpdate();
                _treeView.ClearAndDisposeAllNodes();

                // ToList iterates over a copy of the layer collection.
                foreach (Layer l in _viewportEyeshot.Layers.ToList())
                {
                    LayerNode lNode = new LayerNode(l);

                    // We prevent the creation of a node for the reserved layers
                    if (l.Name != "DefPoints" && l.Name != "0" && l.Name != "Options" && l.Name != "Selected")
                    {
                        _treeView.Nodes.Add(lNode);
                        lNode.CreateNode();
                        lNode.VisibleChanged += LayerNode_VisibleChanged;
                        if (layersExpandStateDictionary != null)
                        {
                            if (layersExpandStateDictionary.Keys.Contains(l))
                                lNode.Expanded = layersExpandStateDictionary[l];
                        }

                        // Names are stored upper-cased, so entity layer names match regardless of
                        // case.
                        layerNames.Add(l.Name.ToUpper(), counter);
                        counter++;

                        _treeView.Refresh();
                    }
                }

                // If we want to show the submenus in entities, we create every node for entities and place them inside their layer node
                if (_showSubItems)
                {
                    foreach (Entity entity in _viewportEyeshot.Entities)
                    {
                        int layerIndex;
                        // Entities whose layer has no node, such as those on the reserved layers,
                        // get no node.
                        if (!layerNames.TryGetValue(entity.LayerName.ToUpper(), out layerIndex))
                            continue;

                        EntityNode eNode = new EntityNode(entity);
                        // The index recorded in layerNames finds the parent layer node directly
                        // among the root nodes.
                        _treeView.Nodes[layerIndex].Nodes.Add(eNode);
                        eNode.VisibleChanged += LayerNode_VisibleChanged;
                        eNode.CreateNode();
                        _treeView.Refresh();
                    }
                }

                // Ends the batch opened before the nodes were cleared.
                _treeView.EndUpdate(true);
                _lastCollectionEntityCount = _viewportEyeshot.Entities.Count;
                _lastCollectionLayerCount = _viewportEyeshot.Layers.Count;
            }
        }

        /// <summary>
        /// Public entry point for rebuilding outside a WorkCompleted event, with the same
        /// wait-animation bracketing.
        /// </summary>
        public void UpdateTree()
        {
            _treeView.EnableWaitAnim = true;
            UpdateTreeViewWithLayers();
            _treeView.EnableWaitAnim = false;
        }

        #endregion


        #region Composants

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a tree docked to fill the control, with three 150-pixel columns, multi-selection,
        /// grid row lines and expand on double-click; treeViewConfigManager is given the tree as
        /// its managed control.
        /// </summary>
        private void InitializeComponent()
        {
            _treeView = new SpTreeView();
            _columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            _columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            _columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            _node = new DevComponents.AdvTree.Node();
            _nodeConnector = new NodeConnector();
            _elementStyle = new ElementStyle();
            _checkBoxItem = new CheckBoxItem();
            treeViewConfigManager = new TreeViewConfigManager();
            ((ISupportInitialize)_treeView).BeginInit();
            SuspendLayout();
            //
            // _treeView
            //
            _treeView.AccessibleRole = AccessibleRole.Outline;
            _treeView.BackgroundStyle.BackColor = SystemColors.Window;
            _treeView.BackgroundStyle.BackColor2 = SystemColors.Window;
            _treeView.BackgroundStyle.Class = "";
            _treeView.BackgroundStyle.CornerType = eCornerType.Square;
            _treeView.Columns.Add(_columnHeader1);
            _treeView.Columns.Add(_columnHeader2);
            _treeView.Columns.Add(_columnHeader3);
            _treeView.Dock = DockStyle.Fill;
            _treeView.EnableMassageOverlay = false;
            _treeView.EnableWaitAnim = false;
            _treeView.ExpandLineColor = Color.Black;
            _treeView.ExpandNodeOnDoubleClick = true;
            _treeView.GridRowLines = true;
            _treeView.LicenseKey = "YOUR-LICENSE-KEY";
            _treeView.Location = new Point(0, 0);
            _treeView.Menu = (ContextMenuBar)null;
            _treeView.MessageOverlay = "";
            _treeView.MultiSelect = true;
            _treeView.Name = "_treeView";
            _treeView.Nodes.AddRange(new DevComponents.AdvTree.Node[] { _node });
            _treeView.NodesConnector = _nodeConnector;
            _treeView.NodeStyle = _elementStyle;
            _treeView.PathSeparator = ";";
            _treeView.Size = new Size(493, 355);
            _treeView.Styles.Add(_elementStyle);
            _treeView.SuspendExpandChanging = false;
            _treeView.TabIndex = 0;
            //
            // _columnHeader1
            //
            _columnHeader1.Name = "_columnHeader1";
            _columnHeader1.Text = "";
            _columnHeader1.Width.Absolute = 150;
            //
            // _columnHeader2
            //
            _columnHeader2.Name = "_columnHeader2";
            _columnHeader2.Text = "";
            _columnHeader2.Width.Absolute = 150;
            //
            // _columnHeader3
            //
            _columnHeader3.Name = "_columnHeader3";
            _columnHeader3.Text = "";
            _columnHeader3.Width.Absolute = 150;
            //
            // _node
            //
            _node.Name = "_node";
            //
            // _nodeConnector
            //
            _nodeConnector.LineColor = SystemColors.ControlText;
            //
            // _elementStyle
            //
            _elementStyle.CornerType = eCornerType.Square;
            _elementStyle.Name = "_elementStyle";
            _elementStyle.TextColor = SystemColors.ControlText;
            //
            // _checkBoxItem
            //
            _checkBoxItem.Name = "_checkBoxItem";
            _checkBoxItem.Text = "_checkBoxItem";
            //
            // treeViewConfigManager
            //
            treeViewConfigManager.ManagedControl = _treeView;
            //
            // EyeshotLayerTreeView
            //
            Controls.Add(_treeView);
            Name = "EyeshotLayerTreeView";
            Size = new Size(493, 355);
            ((ISupportInitialize)_treeView).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
