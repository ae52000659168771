// TocTree: the help viewer's table-of-contents tree; in no part, written from its caller (ctlChmViewer): its tree holds one node per entry and reports the selected entry; how entries are laid out in a compiled help file no piece shows, so building the tree throws.
using System;
using System.Collections;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp.UIComponents
{
    public class TocTree : UserControl
    {
        private readonly TreeView tree = new TreeView();

        public event TocSelectedEventHandler TocSelected;

        public TocTree()
        {
            tree.Dock = DockStyle.Fill;
            tree.AfterSelect += (sender, e) =>
            {
                var item = e.Node.Tag as TOCItem;
                if (item != null && TocSelected != null)
                    TocSelected(this, new TocEventArgs(item));
            };
            Controls.Add(tree);
        }

        public void ClearContents()
        {
            tree.Nodes.Clear();
        }

        public void BuildTOC(ArrayList tocItems)
        {
            throw new NotImplementedException("TocTree.BuildTOC: no piece shows how the table of contents of a compiled help file is laid out");
        }

        /// <summary>Selects the entry whose topic is the given URL.</summary>
        public void Synchronize(string url)
        {
            var found = Find(tree.Nodes, url);
            if (found != null)
                tree.SelectedNode = found;
        }

        private static TreeNode Find(TreeNodeCollection nodes, string url)
        {
            foreach (TreeNode node in nodes)
            {
                var item = node.Tag as TOCItem;
                if (item != null && item.Local == url)
                    return node;
                var child = Find(node.Nodes, url);
                if (child != null)
                    return child;
            }
            return null;
        }
    }
}
