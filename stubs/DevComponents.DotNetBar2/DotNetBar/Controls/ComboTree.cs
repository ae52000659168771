// Stand-in for DevComponents.DotNetBar.Controls.ComboTree of the DevComponents DotNetBar control library
// (not served by any registry): a drop-down box whose list is a tree; picking a row shows its text in the
// box and raises SelectionChanged with that row.
using DevComponents.AdvTree;

namespace DevComponents.DotNetBar.Controls
{
    public class ComboTree : TextBoxDropDown
    {
        private readonly DevComponents.AdvTree.AdvTree _tree = new DevComponents.AdvTree.AdvTree();

        public ComboTree()
        {
            DropDownControl = _tree;
            _tree.SelectionChanged += (s, e) =>
            {
                Node node = _tree.SelectedNode;
                Text = node?.Text ?? "";
                SelectionChanged?.Invoke(this, new AdvTreeNodeEventArgs(eTreeAction.Mouse, node));
                OnSelectedIndexChanged(System.EventArgs.Empty);
                if (IsPopupOpen)
                    CloseDropDown();
            };
        }

        public event AdvTreeNodeEventHandler SelectionChanged;

        public NodeCollection Nodes => _tree.Nodes;

        /// <summary>Raised after the picked row changed (after SelectionChanged).</summary>
        public event System.EventHandler SelectedIndexChanged;

        protected virtual void OnSelectedIndexChanged(System.EventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
        }

        /// <summary>The tree shown in the drop-down.</summary>
        public DevComponents.AdvTree.AdvTree AdvTree => _tree;

        /// <summary>The drop-down tree's columns.</summary>
        public ColumnHeaderCollection Columns => _tree.Columns;

        public bool ColumnsVisible
        {
            get { return _tree.ColumnsVisible; }
            set { _tree.ColumnsVisible = value; }
        }

        /// <summary>The name of the data member that gives a row's value; kept (the stand-in binds no data).</summary>
        public string ValueMember { get; set; }

        public Node SelectedNode
        {
            get { return _tree.SelectedNode; }
            set { _tree.SelectedNode = value; }
        }

        public int DropDownHeight
        {
            get { return _tree.Height; }
            set { _tree.Height = value; }
        }

        /// <summary>The library's licence key; the stand-in keeps it and checks nothing.</summary>
        public string LicenseKey { get; set; }
    }
}
