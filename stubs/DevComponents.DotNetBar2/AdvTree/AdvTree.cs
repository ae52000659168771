// Stand-in for DevComponents.AdvTree.AdvTree of the DevComponents DotNetBar control library (not served
// by any registry): a tree with columns, shown through a Windows Forms TreeView; each row shows its
// cells' texts side by side (and a check box where a row asks for one), and the tree is redrawn from its nodes on ExpandAll and Refresh.
using DevComponents.DotNetBar;
using System.Drawing;
using System;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class AdvTree : UserControl, System.ComponentModel.ISupportInitialize
    {
        private readonly TreeView _view = new TreeView();

        // The designer brackets its settings with these; the tree needs no deferred set-up.
        public void BeginInit() { }
        public void EndInit() { }

        public AdvTree()
        {
            // The real tree is no container control: GetContainerControl on it gives the control it sits in (053's
            // drafter nodes find their PartToolings control so).
            SetStyle(ControlStyles.ContainerControl, false);
            Nodes = new NodeCollection(null) { Tree = this };
            Columns.Rows = Nodes;
            _view.Dock = DockStyle.Fill;
            _view.HideSelection = false;
            _view.AfterCheck += (s, e) =>
            {
                if (!_showingChecked && e.Node.Tag is Node node)
                {
                    node.Checked = e.Node.Checked;
                    AfterCheck?.Invoke(this, new AdvTreeCellEventArgs(eTreeAction.Mouse, node.Cells[0]));
                }
            };
            _view.BeforeCheck += (s, e) =>
            {
                if (!_showingChecked && e.Node.Tag is Node node && BeforeCheck != null)
                {
                    AdvTreeCellBeforeCheckEventArgs args = new AdvTreeCellBeforeCheckEventArgs(eTreeAction.Mouse, node.Cells[0], e.Node.Checked ? CheckState.Unchecked : CheckState.Checked);
                    BeforeCheck(this, args);
                    e.Cancel = args.Cancel;
                }
            };
            _view.AfterSelect += (s, e) =>
            {
                Node selected = e.Node?.Tag as Node;
                if (_lastSelected != null && _lastSelected != selected)
                    _lastSelected.OnDeselected(eTreeAction.Mouse);
                if (selected != null && selected != _lastSelected)
                {
                    selected.OnSelected(eTreeAction.Mouse);
                    if (selected.Cells.Count > 0)
                        CellSelected?.Invoke(this, new AdvTreeCellEventArgs(eTreeAction.Mouse, selected.Cells[0]));
                }
                _lastSelected = selected;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                SelectionChanged?.Invoke(this, EventArgs.Empty);
                AfterNodeSelect?.Invoke(this, new AdvTreeNodeEventArgs(eTreeAction.Mouse, selected));
            };
            _view.BeforeExpand += (s, e) => e.Cancel = RaiseCancel(BeforeExpand, e.Node, eTreeAction.Expand);
            _view.BeforeCollapse += (s, e) => e.Cancel = RaiseCancel(BeforeCollapse, e.Node, eTreeAction.Collapse);
            _view.NodeMouseClick += (s, e) => { if (e.Node.Tag is Node node) InvokeNodeClick(new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.Delta, e.X, e.Y)); };
            _view.NodeMouseDoubleClick += (s, e) => { if (e.Node.Tag is Node node) { node.OnNodeDoubleClick(EventArgs.Empty); NodeDoubleClick?.Invoke(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.Delta, e.X, e.Y)); } };
            _view.ItemDrag += (s, e) => { if (((TreeNode)e.Item).Tag is Node node) OnBeforeNodeDragStart(new AdvTreeNodeCancelEventArgs(eTreeAction.Mouse, node)); };
            Controls.Add(_view);
        }

        public event TreeNodeMouseEventHandler NodeClick;

        public event TreeNodeMouseEventHandler NodeDoubleClick;

        /// <summary>Raised when a cell stops being the selected cell.</summary>
        public event AdvTreeCellEventHandler CellUnselected;

        /// <summary>Raised after a cell edit ended and its value was taken.</summary>
        public event CellEditEventHandler AfterCellEditComplete;

        /// <summary>The first row, at any depth, whose DataKey equals key, or null.</summary>
        public Node FindNodeByDataKey(object key)
        {
            return FindNodeByDataKey(Nodes, key);
        }

        private static Node FindNodeByDataKey(NodeCollection nodes, object key)
        {
            foreach (Node node in nodes)
            {
                if (Equals(node.DataKey, key))
                    return node;
                Node found = FindNodeByDataKey(node.Nodes, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        public event CellEditEventHandler BeforeCellEdit;

        public event AdvTreeNodeCancelEventHandler BeforeNodeDragStart;

        public event MouseEventHandler ColumnHeaderMouseDown;

        /// <summary>Raised when a column's width changed (the stand-in's columns change only through code).</summary>
        public event EventHandler ColumnResized;

        public event EventHandler<ColumnMovedEventArgs> ColumnMoved;

        /// <summary>Raised for each column the tree creates for a field of its data.</summary>
        public event DevComponents.DotNetBar.Controls.DataColumnEventHandler DataColumnCreated;

        /// <summary>Raised for each bound field's value before its cell shows it; the handler may replace the value.</summary>
        public event DevComponents.DotNetBar.Controls.TreeConvertEventHandler Format;

        /// <summary>Raised after a node was dropped under a new parent (this stand-in has no mouse drag).</summary>
        public event TreeDragDropEventHandler AfterNodeDrop;

        /// <summary>Raised before a dropped node moves; Cancel keeps it in place (this stand-in has no mouse drag).</summary>
        public event TreeDragDropEventHandler BeforeNodeDrop;

        /// <summary>Raised while a node is dragged over a would-be parent; AllowDrop false refuses the drop.</summary>
        public event TreeDragFeedbackEventHander NodeDragFeedback;

        /// <summary>Raised for each group node the tree creates when it groups its data (GroupingMembers).</summary>
        public event EventHandler<DevComponents.DotNetBar.Controls.DataNodeEventArgs> GroupNodeCreated;

        protected virtual void OnColumnResized(EventArgs e)
        {
            ColumnResized?.Invoke(this, e);
        }

        protected virtual void OnColumnMoved(ColumnMovedEventArgs e)
        {
            ColumnMoved?.Invoke(this, e);
        }

        protected virtual void OnDataColumnCreated(DevComponents.DotNetBar.Controls.DataColumnEventArgs e)
        {
            DataColumnCreated?.Invoke(this, e);
        }

        /// <summary>Raised for each node the tree creates for an item of its data.</summary>
        public event DevComponents.DotNetBar.Controls.DataNodeEventHandler DataNodeCreated;

        protected virtual void OnDataNodeCreated(DevComponents.DotNetBar.Controls.DataNodeEventArgs e)
        {
            DataNodeCreated?.Invoke(this, e);
        }

        /// <summary>Raised when a cell of a column with a Custom editor is about to be edited; the handler gives the editor.</summary>
        public event CustomCellEditorEventHandler ProvideCustomCellEditor;

        protected virtual void OnProvideCustomCellEditor(CustomCellEditorEventArgs e)
        {
            ProvideCustomCellEditor?.Invoke(this, e);
        }

        protected virtual void InvokeNodeClick(TreeNodeMouseEventArgs e)
        {
            e.Node?.OnNodeClick(System.EventArgs.Empty);
            NodeClick?.Invoke(this, e);
        }

        protected virtual void OnBeforeCellEdit(CellEditEventArgs e)
        {
            BeforeCellEdit?.Invoke(this, e);
        }

        protected virtual void OnBeforeNodeDragStart(AdvTreeNodeCancelEventArgs e)
        {
            BeforeNodeDragStart?.Invoke(this, e);
        }

        protected virtual void OnColumnHeaderMouseDown(object sender, MouseEventArgs e)
        {
            ColumnHeaderMouseDown?.Invoke(sender, e);
        }

        public NodeCollection Nodes { get; }

        public ColumnHeaderCollection Columns { get; } = new ColumnHeaderCollection();

        /// <summary>The selected row, or null; setting a row selects it (the tree is redrawn first when the row is not shown yet).</summary>
        // Takes the node out of the selection (053's pallet compare screen clears the other tree's selection so): the
        // stand-in's tree holds one selected node, which is cleared when it is the one given.
        public void DeselectNode(Node node, eTreeAction action)
        {
            if (node != null && SelectedNode == node)
                SelectedNode = null;
        }

        public Node SelectedNode
        {
            get { return _view.SelectedNode?.Tag as Node; }
            set { _view.SelectedNode = FindView(value); }
        }

        /// <summary>Whether a double click opens or closes a row; the stand-in's tree view handles double clicks as Windows does, so this only holds the setting.</summary>
        public bool DoubleClickTogglesNode { get; set; } = true;

        /// <summary>How far right a dragged row must be dropped to become a child; the stand-in's tree does not drag rows, so this only holds the setting.</summary>
        public int DropAsChildOffset { get; set; }

        /// <summary>How selected rows are marked; the stand-in's tree view marks them its own way, so this only holds the setting.</summary>
        public eSelectionStyle SelectionBoxStyle { get; set; }

        public bool AllowUserToResizeColumns { get; set; } = true;

        public System.Drawing.Color AlternateRowColor { get; set; }

        public eMultiSelectRule MultiSelectRule { get; set; }

        public bool SelectionFocusAware { get; set; } = true;

        public bool ShowToolTips { get; set; } = true;

        /// <summary>The style the column cells are shown with (053's workload sequencing screen): held, nothing is drawn.</summary>
        public ElementStyle ColumnStyleNormal { get; set; }

        // Whether typing selects the node whose text starts with the keys (053's stock-element picker turns it off): held, no search is run here.
        public bool KeyboardSearchEnabled { get; set; } = true;

        /// <summary>Whether a selected row is marked across all its columns (nothing is drawn).</summary>
        public bool FullRowSelect { get; set; }

        /// <summary>The pictures of a checked and an unchecked check box; the stand-in's tree view draws its own check boxes, so these only hold the setting.</summary>
        public Image CheckBoxImageChecked { get; set; }

        public Image CheckBoxImageUnChecked { get; set; }

        /// <summary>
        /// The first row whose text is text (ignoreCase: in any case), searched from startFromNode down through the
        /// rows below it, in order; with no start row, through the whole tree. Null when there is none.
        /// </summary>
        public Node FindNodeByText(string text, Node startFromNode, bool ignoreCase)
        {
            System.StringComparison comparison = ignoreCase ? System.StringComparison.CurrentCultureIgnoreCase : System.StringComparison.CurrentCulture;
            if (startFromNode == null)
                return FindNodeByText(Nodes, text, comparison);
            if (string.Equals(startFromNode.Text, text, comparison))
                return startFromNode;
            return FindNodeByText(startFromNode.Nodes, text, comparison);
        }

        /// <summary>The first node, depth first, whose Name is the given name; null when none is.</summary>
        public Node FindNodeByName(string name)
        {
            return FindNodeByName(Nodes, name);
        }

        private static Node FindNodeByName(NodeCollection nodes, string name)
        {
            foreach (Node node in nodes)
            {
                if (node.Name == name)
                    return node;
                Node found = FindNodeByName(node.Nodes, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        public eExpandButtonType ExpandButtonType { get; set; }

        /// <summary>The indent of each level of nodes, in pixels.</summary>
        public int Indent
        {
            get { return _view.Indent; }
            set { _view.Indent = value; }
        }

        private static Node FindNodeByText(NodeCollection nodes, string text, System.StringComparison comparison)
        {
            foreach (Node node in nodes)
            {
                if (string.Equals(node.Text, text, comparison))
                    return node;
                Node found = FindNodeByText(node.Nodes, text, comparison);
                if (found != null)
                    return found;
            }
            return null;
        }

        private bool _showingChecked;

        /// <summary>The tree-view row that shows the node; the tree is redrawn first when the node is not shown yet. Null for null or a node of no tree.</summary>
        private TreeNode FindView(Node node)
        {
            if (node == null || node.TreeControl != this)
                return null;
            TreeNode view = FindView(_view.Nodes, node);
            if (view == null)
            {
                Rebuild();
                view = FindView(_view.Nodes, node);
            }
            return view;
        }

        private static TreeNode FindView(TreeNodeCollection views, Node node)
        {
            foreach (TreeNode view in views)
            {
                if (view.Tag == node)
                    return view;
                TreeNode found = FindView(view.Nodes, node);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Scrolls the tree view so that the node shows.</summary>
        internal void EnsureVisible(Node node)
        {
            FindView(node)?.EnsureVisible();
        }

        /// <summary>Puts the node's Checked on its tree-view row, if shown, without raising AfterCheck.</summary>
        internal void ShowChecked(Node node)
        {
            if (_updateDepth > 0)
                return;
            TreeNode view = FindView(_view.Nodes, node);
            if (view == null || view.Checked == node.Checked)
                return;
            _showingChecked = true;
            try
            {
                view.Checked = node.Checked;
            }
            finally
            {
                _showingChecked = false;
            }
        }

        internal void RaiseAfterCheck(Node node, eTreeAction action)
        {
            AfterCheck?.Invoke(this, new AdvTreeCellEventArgs(action, node.Cells[0]));
        }

        /// <summary>The selected rows (the stand-in selects one row at a time).</summary>
        public NodeCollection SelectedNodes
        {
            get
            {
                var nodes = new NodeCollection(true);
                if (SelectedNode != null)
                    nodes.Add(SelectedNode);
                return nodes;
            }
        }

        /// <summary>The index of the selected top-level row in Nodes, or -1; setting it selects that row.</summary>
        public int SelectedIndex
        {
            get { return SelectedNode == null ? -1 : Nodes.IndexOf(SelectedNode); }
            set
            {
                Node node = value >= 0 && value < Nodes.Count ? Nodes[value] : null;
                TreeNode view = null;
                if (node != null)
                {
                    foreach (TreeNode t in _view.Nodes)
                        if (t.Tag == node)
                            view = t;
                }
                _view.SelectedNode = view;
            }
        }

        /// <summary>Raised when the selected row changes.</summary>
        public event EventHandler SelectionChanged;

        /// <summary>Raised after a row is selected (with a null node when the selection is cleared).</summary>
        public event AdvTreeNodeEventHandler AfterNodeSelect;

        /// <summary>The value (ValueMember, else the bound item) of the selected row, or null.</summary>
        public object SelectedValue => _valueMember.Length > 0 ? SelectedNode?.DataKey : SelectedNode?.BoundItem;

        /// <summary>How the rows are laid out (the stand-in shows every view as a tree).</summary>
        public eView View { get; set; }

        /// <summary>The size of a tile in the tile view.</summary>
        public System.Drawing.Size TileSize { get; set; }

        /// <summary>The colour of the line under a group in the tile view.</summary>
        public System.Drawing.Color TileGroupLineColor { get; set; }

        /// <summary>Whether a cell is being edited (the stand-in edits no cells in place).</summary>
        public bool IsCellEditing => false;

        public event CellEditEventHandler AfterCellEdit;

        /// <summary>Raised when a cell edit is ending, before its new text is applied; the handler may change the text.</summary>
        public event CellEditEventHandler CellEditEnding;

        protected virtual void OnCellEditEnding(CellEditEventArgs e)
        {
            CellEditEnding?.Invoke(this, e);
        }

        protected virtual void OnAfterCellEdit(CellEditEventArgs e)
        {
            AfterCellEdit?.Invoke(this, e);
        }

        private object _dataSource;
        private string _displayMembers = "";
        private string _valueMember = "";
        private System.ComponentModel.IBindingList _boundList;

        /// <summary>The list the tree shows one row per item of; a change of the list redraws the rows.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_boundList != null)
                    _boundList.ListChanged -= OnBoundListChanged;
                _dataSource = value;
                _boundList = value == null ? null : System.Windows.Forms.ListBindingHelper.GetList(value) as System.ComponentModel.IBindingList;
                if (_boundList != null)
                    _boundList.ListChanged += OnBoundListChanged;
                LoadFromDataSource();
            }
        }

        /// <summary>The item fields shown in a bound row's cells, separated by commas.</summary>
        public string DisplayMembers
        {
            get { return _displayMembers; }
            set { _displayMembers = value ?? ""; LoadFromDataSource(); }
        }

        /// <summary>The item field a bound row keeps as its DataKey.</summary>
        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value ?? ""; LoadFromDataSource(); }
        }

        private string _groupingMembers = "";

        /// <summary>The item field the bound rows are grouped under: one group node per value, holding the rows with it.</summary>
        public string GroupingMembers
        {
            get { return _groupingMembers; }
            set { _groupingMembers = value ?? ""; LoadFromDataSource(); }
        }

        /// <summary>The style of the group nodes.</summary>
        public DevComponents.DotNetBar.ElementStyle GroupNodeStyle { get; set; }

        private void OnBoundListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) => LoadFromDataSource();

        private void LoadFromDataSource()
        {
            if (_dataSource == null)
                return;
            System.Collections.IList list = System.Windows.Forms.ListBindingHelper.GetList(_dataSource) as System.Collections.IList;
            if (list == null)
                return;
            string[] members = _displayMembers.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Nodes.Clear();
            var groups = new System.Collections.Generic.Dictionary<string, Node>();
            int bindingIndex = 0;
            foreach (object item in list)
            {
                System.ComponentModel.PropertyDescriptorCollection fields = System.ComponentModel.TypeDescriptor.GetProperties(item);
                var node = new Node();
                for (int i = 0; i < members.Length; i++)
                {
                    object value = fields.Find(members[i].Trim(), true)?.GetValue(item);
                    if (Format != null)
                    {
                        var args = new DevComponents.DotNetBar.Controls.TreeConvertEventArgs(value, typeof(string), item, members[i].Trim());
                        Format(this, args);
                        value = args.Value;
                    }
                    string text = Convert.ToString(value);
                    if (i == 0)
                        node.Text = text;
                    else
                        node.Cells.Add(new Cell(text));
                }
                if (_valueMember.Length > 0)
                    node.DataKey = fields.Find(_valueMember, true)?.GetValue(item);
                node.BoundItem = item;
                node.BindingIndex = bindingIndex++;
                OnDataNodeCreated(new DevComponents.DotNetBar.Controls.DataNodeEventArgs(node, item));
                if (_groupingMembers.Length > 0)
                {
                    string key = Convert.ToString(fields.Find(_groupingMembers, true)?.GetValue(item));
                    if (!groups.TryGetValue(key, out Node group))
                    {
                        group = new Node { Text = key };
                        groups.Add(key, group);
                        Nodes.Add(group);
                        GroupNodeCreated?.Invoke(this, new DevComponents.DotNetBar.Controls.DataNodeEventArgs(group, key));
                    }
                    group.Nodes.Add(node);
                }
                else
                    Nodes.Add(node);
            }
            Rebuild();
        }

        /// <summary>Closes every row of the tree.</summary>
        public void CollapseAll()
        {
            foreach (Node node in Nodes)
                Collapse(node);
            Rebuild();
            _view.CollapseAll();
        }

        private static void Collapse(Node node)
        {
            node.Expanded = false;
            foreach (Node child in node.Nodes)
                Collapse(child);
        }

        /// <summary>Whether the vertical scroll bar may show.</summary>
        public bool VScrollBarVisible { get; set; } = true;

        /// <summary>Whether the horizontal scroll bar may show.</summary>
        public bool HScrollBarVisible { get; set; } = true;

        /// <summary>Whether Nodes.Sort() also sorts the children at every depth (the employees management screen sorts its trees so).</summary>
        public bool DeepSort { get; set; }

        /// <summary>
        /// The tree's own vertical scroll bar; the stand-in's rows scroll inside their view, which keeps no
        /// separate bar, so there is none.
        /// </summary>
        public ScrollBar VScrollBar => null;

        public void ExpandAll()
        {
            Rebuild();
            _view.ExpandAll();
        }

        public void ClearAndDisposeAllNodes()
        {
            Nodes.Clear();
            Rebuild();
        }

        public override void Refresh()
        {
            Rebuild();
            base.Refresh();
        }

        private void Rebuild()
        {
            _view.BeginUpdate();
            _view.Nodes.Clear();
            _view.CheckBoxes = HasCheckBoxes(Nodes);
            foreach (Node node in Nodes)
                _view.Nodes.Add(ToView(node));
            _view.EndUpdate();
        }

        private static bool HasCheckBoxes(NodeCollection nodes)
        {
            foreach (Node node in nodes)
            {
                if (node.CheckBoxVisible || HasCheckBoxes(node.Nodes))
                    return true;
            }
            return false;
        }

        private static TreeNode ToView(Node node)
        {
            string[] texts = new string[node.Cells.Count];
            for (int i = 0; i < node.Cells.Count; i++)
                texts[i] = node.Cells[i].Text;
            TreeNode view = new TreeNode(string.Join("    ", texts)) { Tag = node, Name = node.Name ?? "" };
            view.ContextMenuStrip = node.ContextMenu as ContextMenuStrip;
            view.Checked = node.Checked;
            foreach (Node child in node.Nodes)
                view.Nodes.Add(ToView(child));
            return view;
        }

        private int _updateDepth;

        /// <summary>Raised before a row's check box changes from a click; cancelling keeps the old state.</summary>
        public event System.EventHandler<AdvTreeCellBeforeCheckEventArgs> BeforeCheck;

        public event AdvTreeCellEventHandler AfterCheck;

        /// <summary>Raised when a node is selected, with its first cell.</summary>
        public event AdvTreeCellEventHandler CellSelected;

        private Node _lastSelected;

        /// <summary>Whether lines are drawn between the rows; the stand-in's tree draws its rows itself.</summary>
        public bool GridRowLines { get; set; }

        public Color GridLinesColor { get; set; } = Color.Empty;

        public event EventHandler SelectedIndexChanged;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public bool DragDropEnabled { get; set; } = true;

        public bool DragDropNodeCopyEnabled { get; set; } = true;

        public bool AllowExternalDrop { get; set; } = true;

        public Color ExpandLineColor { get; set; } = Color.Empty;

        public int ExpandWidth { get; set; } = 14;

        public bool GridColumnLines { get; set; } = true;

        /// <summary>Whether the grid column lines can be dragged to resize columns.</summary>
        public bool GridColumnLineResizeEnabled { get; set; } = true;

        /// <summary>The gradient colours of the expand buttons.</summary>
        public System.Drawing.Color ExpandBackColor { get; set; }

        public System.Drawing.Color ExpandBackColor2 { get; set; }

        public ImageList ImageList { get; set; }

        /// <summary>The default image index of the nodes, in ImageList.</summary>
        public int ImageIndex { get; set; } = -1;

        public string LicenseKey { get; set; } = "";

        public bool MultiNodeDragCountVisible { get; set; }

        public bool MultiNodeDragDropAllowed { get; set; } = true;

        public bool MultiSelect { get; set; }

        /// <summary>Whether the selected node is drawn with the selection box.</summary>
        public bool SelectionBox { get; set; } = true;

        public int NodeSpacing { get; set; } = 3;

        /// <summary>The horizontal space between a node and its cells; kept, the stand-in lays rows out in its own way.</summary>
        public int NodeHorizontalSpacing { get; set; }

        public ElementStyle NodeStyle { get; set; }

        public NodeConnector NodesConnector { get; set; } = new NodeConnector();

        public string PathSeparator { get; set; } = "\\";

        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();

        public bool ColumnsVisible { get; set; } = true;

        public bool AllowUserToReorderColumns { get; set; }

        public bool CellEdit { get; set; }

        public void BeginUpdate()
        {
            _updateDepth++;
        }

        public void EndUpdate()
        {
            if (_updateDepth > 0 && --_updateDepth == 0)
                Rebuild();
        }

        /// <summary>Ends an update; the tree is laid out again only when asked.</summary>
        public void EndUpdate(bool performLayoutAndRefresh)
        {
            if (_updateDepth > 0 && --_updateDepth == 0 && performLayoutAndRefresh)
                Rebuild();
        }

        public void RecalcLayout()
        {
            Rebuild();
        }

        public event AdvTreeNodeCancelEventHandler BeforeExpand;

        /// <summary>Whether the tree shows its waiting animation (kept; the stand-in draws none).</summary>
        public bool EnableWaitAnim { get; set; }

        /// <summary>Raised before a row is added to the tree or under one of its rows.</summary>
        public event TreeNodeCollectionEventHandler BeforeNodeInsert;

        internal void RaiseBeforeNodeInsert(Node node, Node parentNode)
        {
            BeforeNodeInsert?.Invoke(this, new TreeNodeCollectionEventArgs(eTreeAction.Code, node, parentNode));
        }

        /// <summary>Raised before a row is taken from the tree or from under one of its rows.</summary>
        public event TreeNodeCollectionEventHandler BeforeNodeRemove;

        internal void RaiseBeforeNodeRemove(Node node, Node parentNode)
        {
            BeforeNodeRemove?.Invoke(this, new TreeNodeCollectionEventArgs(eTreeAction.Code, node, parentNode));
        }

        /// <summary>Raised after a row was added to the tree or under one of its rows.</summary>
        public event TreeNodeCollectionEventHandler AfterNodeInsert;

        internal void RaiseAfterNodeInsert(Node node, Node parentNode)
        {
            AfterNodeInsert?.Invoke(this, new TreeNodeCollectionEventArgs(eTreeAction.Code, node, parentNode));
        }

        public event AdvTreeNodeCancelEventHandler BeforeCollapse;

        public ElementStyle NodeStyleSelected { get; set; }
        /// <summary>The style of expanded nodes (kept; the stand-in draws them as the others).</summary>
        public ElementStyle NodeStyleExpanded { get; set; }

        /// <summary>The style of the cells of the selected row (kept; the stand-in marks the selected row in its own way).</summary>
        public ElementStyle CellStyleSelected { get; set; }

        public Node GetNodeAt(int x, int y)
        {
            return _view.GetNodeAt(x, y)?.Tag as Node;
        }

        public Node GetNodeAt(Point p)
        {
            return GetNodeAt(p.X, p.Y);
        }

        public Cell GetCellAt(int x, int y)
        {
            Node node = GetNodeAt(x, y);
            return node == null || node.Cells.Count == 0 ? null : node.Cells[0];
        }

        private bool RaiseCancel(AdvTreeNodeCancelEventHandler handler, TreeNode view, eTreeAction action)
        {
            if (handler == null || !(view.Tag is Node node))
                return false;
            AdvTreeNodeCancelEventArgs e = new AdvTreeNodeCancelEventArgs(action, node);
            handler(this, e);
            return e.Cancel;
        }
    }
}
