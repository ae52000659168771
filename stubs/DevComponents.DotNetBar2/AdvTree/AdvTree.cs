// Stand-in for DevComponents.AdvTree.AdvTree of the DevComponents DotNetBar control library (not served
// by any registry): a tree with columns, shown through a Windows Forms TreeView; each row shows its
// cells' texts side by side (and a check box where a row asks for one), and the tree is redrawn from its nodes on ExpandAll and Refresh.
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class AdvTree : UserControl
    {
        private readonly TreeView _view = new TreeView();

        public AdvTree()
        {
            Nodes = new NodeCollection(null);
            _view.Dock = DockStyle.Fill;
            _view.HideSelection = false;
            _view.AfterCheck += (s, e) => { if (e.Node.Tag is Node node) node.Checked = e.Node.Checked; };
            Controls.Add(_view);
        }

        public NodeCollection Nodes { get; }

        public ColumnHeaderCollection Columns { get; } = new ColumnHeaderCollection();

        public Node SelectedNode
        {
            get { return _view.SelectedNode?.Tag as Node; }
        }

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
    }
}
