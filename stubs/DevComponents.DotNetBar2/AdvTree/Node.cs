// Stand-in for DevComponents.AdvTree.Node of the DevComponents DotNetBar control library (not served by
// any registry): a row of a tree; cell 0 holds the row's own text, the other cells the columns after it.
using System.Drawing;
using System.ComponentModel;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class Node : Component
    {
        public Node()
            : this("")
        {
        }

        public Node(string text)
        {
            Cells = new CellCollection { Owner = this };
            Cells.Add(new Cell(text));
            Nodes = new NodeCollection(this);
            NodesColumns.Rows = Nodes;
        }

        public string Text
        {
            get { return Cells[0].Text; }
            set { Cells[0].Text = value; }
        }

        public string Name { get; set; } = "";

        /// <summary>Runs before the check box of one of the node's cells changes; cancelling keeps the old state.</summary>
        protected virtual void OnBeforeCellCheck(Cell cell, AdvTreeCellBeforeCheckEventArgs e)
        {
        }

        /// <summary>Raised when the tree shows a click on this node, before its NodeClick event.</summary>
        public event System.EventHandler NodeClick;

        /// <summary>Runs when the tree shows a click on this node: raises NodeClick.</summary>
        protected internal virtual void OnNodeClick(System.EventArgs e)
        {
            NodeClick?.Invoke(this, e);
        }

        /// <summary>Runs when the tree shows a double click on this node, before its NodeDoubleClick event.</summary>
        protected internal virtual void OnNodeDoubleClick(System.EventArgs e)
        {
            NodeDoubleClick?.Invoke(this, e);
        }

        /// <summary>Raised when the tree shows a double click on this node, before the tree's NodeDoubleClick event.</summary>
        public event System.EventHandler NodeDoubleClick;

        public bool Enabled { get; set; } = true;

        public bool Selectable { get; set; } = true;

        public bool DragDropEnabled { get; set; } = true;

        public bool CheckBoxVisible { get; set; }

        /// <summary>Whether the node's style background spans the whole row.</summary>
        public bool FullRowBackground { get; set; }

        public bool CheckBoxThreeState { get; set; }

        private bool _checked;

        /// <summary>Whether the row's check box is checked; the tree's check box follows it.</summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _indeterminate = false;
                if (_checked == value)
                    return;
                AdvTreeCellBeforeCheckEventArgs e = new AdvTreeCellBeforeCheckEventArgs(eTreeAction.Code, Cells[0], value ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked);
                OnBeforeCellCheck(Cells[0], e);
                if (e.Cancel)
                    return;
                _checked = value;
                TreeControl?.ShowChecked(this);
            }
        }

        private bool _indeterminate;

        /// <summary>The row's check state; Indeterminate is held as unchecked on the tree's row.</summary>
        public System.Windows.Forms.CheckState CheckState
        {
            get { return _indeterminate ? System.Windows.Forms.CheckState.Indeterminate : (Checked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked); }
            set
            {
                Checked = value == System.Windows.Forms.CheckState.Checked;
                _indeterminate = value == System.Windows.Forms.CheckState.Indeterminate;
            }
        }

        /// <summary>Checks or unchecks the row, then raises the tree's AfterCheck with its first cell and the given cause.</summary>
        public void SetChecked(bool value, eTreeAction actionSource)
        {
            Checked = value;
            TreeControl?.RaiseAfterCheck(this, actionSource);
        }

        /// <summary>Whether the row is among its tree's selected rows.</summary>
        public bool IsSelected => TreeControl != null && TreeControl.SelectedNodes.Contains(this);

        /// <summary>Scrolls the tree (opening the rows above) so that the row shows.</summary>
        public void EnsureVisible()
        {
            TreeControl?.EnsureVisible(this);
        }

        /// <summary>Scrolls the tree so that the row shows; the stand-in's tree scrolls as little as it can, which brings a row below the view to the bottom.</summary>
        public void EnsureVisible(eEnsureVisibleOption option)
        {
            TreeControl?.EnsureVisible(this);
        }

        /// <summary>Where the row's image stands against its text.</summary>
        public eCellPartAlignment ImageAlignment { get; set; }

        public object DataKey { get; set; }

        /// <summary>The data item a bound tree made this node from (SelectedValue's value when no ValueMember is set).</summary>
        internal object BoundItem { get; set; }

        /// <summary>The index in the tree's bound list of the item the row shows; -1 for a row that shows none.</summary>
        public int BindingIndex { get; set; } = -1;

        public string DataKeyString { get; set; }

        public object ContextMenu { get; set; }

        public ElementStyle Style { get; set; }

        /// <summary>The style the node takes while selected; the stand-in holds it.</summary>
        public ElementStyle StyleSelected { get; set; }

        public CellCollection Cells { get; }

        /// <summary>The control shown in the node's first cell (that cell's HostedControl).</summary>
        public System.Windows.Forms.Control HostedControl
        {
            get { return Cells[0].HostedControl; }
            set { Cells[0].HostedControl = value; }
        }

        /// <summary>The DotNetBar item shown in the node's first cell (that cell's HostedItem).</summary>
        public BaseItem HostedItem
        {
            get { return Cells[0].HostedItem; }
            set { Cells[0].HostedItem = value; }
        }

        /// <summary>Called when the node becomes the selected node of its tree.</summary>
        protected internal virtual void OnSelected(eTreeAction action)
        {
        }

        /// <summary>Called when the node stops being the selected node of its tree.</summary>
        protected internal virtual void OnDeselected(eTreeAction action)
        {
        }

        public NodeCollection Nodes { get; }

        /// <summary>The column headers shown above the node's child rows, in their order.</summary>
        public ColumnHeaderCollection NodesColumns { get; } = new ColumnHeaderCollection();

        /// <summary>Whether the header of the child-node columns shows.</summary>
        public bool NodesColumnsHeaderVisible { get; set; } = true;

        public bool HasChildNodes => Nodes.Count > 0;

        /// <summary>The row's depth: 0 for a row at the top of the tree, 1 for its children, and so on.</summary>
        public int Level
        {
            get
            {
                int level = 0;
                for (Node parent = Parent; parent != null; parent = parent.Parent)
                    level++;
                return level;
            }
        }

        public Node Parent { get; internal set; }

        private bool _expanded;

        /// <summary>Whether the row shows its children; a change goes through OnExpandChanging first.</summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value)
                    return;
                OnExpandChanging(value, eTreeAction.Code);
                _expanded = value;
            }
        }

        /// <summary>Called before the row opens or closes.</summary>
        protected virtual void OnExpandChanging(bool expanded, eTreeAction action)
        {
        }

        public void Expand() => Expanded = true;

        /// <summary>Folds the node (its children hidden).</summary>
        public void Collapse() => Expanded = false;

        /// <summary>Opens the row; the action says what caused it.</summary>
        public void Expand(eTreeAction action) => Expanded = true;

        /// <summary>The rows beside this one (same parent), before and after it, or null.</summary>
        public Node PrevNode => Sibling(-1);

        public Node NextNode => Sibling(1);

        private Node Sibling(int offset)
        {
            var siblings = Parent != null ? Parent.Nodes : TreeControl?.Nodes;
            int i = siblings == null ? -1 : siblings.IndexOf(this);
            return i < 0 || i + offset < 0 || i + offset >= siblings.Count ? null : siblings[i + offset];
        }

        /// <summary>Takes the row out of its parent (or of the tree).</summary>
        public void Remove()
        {
            if (Parent != null)
                Parent.Nodes.Remove(this);
            else
                TreeControl?.Nodes.Remove(this);
        }

        /// <summary>The cell of the row that is selected, or null.</summary>
        public Cell SelectedCell { get; set; }

        /// <summary>Whether a cell of the row is being edited (between BeginEdit and EndEdit).</summary>
        public bool IsEditing { get; private set; }

        /// <summary>Starts editing the cell at cellIndex; with initialText, the cell starts with that text.</summary>
        public void BeginEdit(int cellIndex)
        {
            SelectedCell = Cells[cellIndex];
            IsEditing = true;
        }

        public void BeginEdit(int cellIndex, string initialText)
        {
            BeginEdit(cellIndex);
            Cells[cellIndex].Text = initialText;
        }

        /// <summary>Ends the edit of the row; cancelEdit is kept for the callers (this stand-in edits no text of its own).</summary>
        public void EndEdit(bool cancelEdit)
        {
            IsEditing = false;
        }

        /// <summary>A new row with this row's texts, name, picture and tag, without its child rows.</summary>
        public virtual Node Copy()
        {
            var copy = new Node(Text) { Name = Name, Image = Image, ImageIndex = ImageIndex, ImageKey = ImageKey, Tag = Tag, Tooltip = Tooltip, DataKey = DataKey };
            for (int i = 1; i < Cells.Count; i++)
                copy.Cells.Add(new Cell(Cells[i].Text));
            return copy;
        }

        // Expands the node and all below it, the action naming who asked (053's pallet compare screen expands from code).
        public void ExpandAll(eTreeAction action) => ExpandAll();

        /// <summary>Opens the row and every row under it.</summary>
        public void ExpandAll()
        {
            Expanded = true;
            foreach (Node child in Nodes)
                child.ExpandAll();
        }

        /// <summary>Closes the row and every row under it.</summary>
        public void CollapseAll()
        {
            Expanded = false;
            foreach (Node child in Nodes)
                child.CollapseAll();
        }

        /// <summary>The key of the row's picture in the tree's image list.</summary>
        public string ImageKey { get; set; }

        public string Tooltip { get; set; }

        public eCheckBoxStyle CheckBoxStyle { get; set; }

        public bool Visible { get; set; } = true;

        public eNodeExpandVisibility ExpandVisibility { get; set; }

        public Image Image { get; set; }

        public int ImageIndex { get; set; } = -1;

        public bool Editable { get; set; } = true;

        /// <summary>The row's place among its parent's rows (or the tree's top rows), -1 when it is in none.</summary>
        public int Index => Parent != null ? Parent.Nodes.IndexOf(this) : TreeControl != null ? TreeControl.Nodes.IndexOf(this) : -1;

        public int NodesIndent { get; set; }

        public object Tag { get; set; }

        public Rectangle Bounds { get; set; }

        public AdvTree TreeControl
        {
            get
            {
                Node top = this;
                while (top.Parent != null)
                    top = top.Parent;
                return top.OwnerTree;
            }
        }

        internal AdvTree OwnerTree { get; set; }

        /// <summary>Runs after the node was put under a row or into a tree (its Parent and TreeControl are set).</summary>
        protected virtual void OnParentChanged()
        {
        }

        internal void RaiseParentChanged()
        {
            OnParentChanged();
        }

        /// <summary>The texts of the rows from the top down to this one, joined by the tree's path separator.</summary>
        public string FullPath
        {
            get
            {
                string separator = TreeControl?.PathSeparator ?? "\\";
                return Parent == null ? Text : Parent.FullPath + separator + Text;
            }
        }

        public string TagString { get; set; }

        /// <summary>Redraws the node: the tree it is in repaints.</summary>
        public void Invalidate()
        {
            TreeControl?.Invalidate();
        }
    }
}
