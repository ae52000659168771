// Stand-in for DevComponents.AdvTree.NodeCollection of the DevComponents DotNetBar control library (not
// served by any registry): the child rows of a tree or of a row; Find looks them up by Name.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevComponents.AdvTree
{
    public class NodeCollection : Collection<Node>
    {
        private readonly Node _owner;

        internal AdvTree Tree { get; set; }

        internal NodeCollection(Node owner)
        {
            _owner = owner;
        }

        /// <summary>A list of rows that belong elsewhere (the selected rows of a tree): adding one does not move it.</summary>
        private readonly bool _selection;

        internal NodeCollection(bool selection)
        {
            _selection = selection;
        }

        protected override void InsertItem(int index, Node item)
        {
            if (!_selection)
            {
                item.Parent = _owner;
                item.OwnerTree = Tree;
                (Tree ?? _owner?.TreeControl)?.RaiseBeforeNodeInsert(item, _owner);
            }
            base.InsertItem(index, item);
            if (!_selection)
            {
                item.RaiseParentChanged();
                (Tree ?? _owner?.TreeControl)?.RaiseAfterNodeInsert(item, _owner);
            }
        }

        protected override void RemoveItem(int index)
        {
            if (!_selection)
                (Tree ?? _owner?.TreeControl)?.RaiseBeforeNodeRemove(this[index], _owner);
            base.RemoveItem(index);
        }

        /// <summary>Puts the rows in the order of their cells at cellIndex, or as the comparer given orders them.</summary>
        internal void Sort(int cellIndex, System.Collections.IComparer comparer)
        {
            var sorted = new List<Node>(this);
            sorted.Sort((a, b) => comparer != null ? comparer.Compare(a, b)
                : string.Compare(a.Cells.Count > cellIndex ? a.Cells[cellIndex].Text : "", b.Cells.Count > cellIndex ? b.Cells[cellIndex].Text : "", System.StringComparison.CurrentCulture));
            Items.Clear();
            foreach (Node node in sorted)
                Items.Add(node);
        }

        /// <summary>Puts the rows in the order of their text.</summary>
        public void Sort()
        {
            Sort((Tree ?? _owner?.TreeControl)?.DeepSort == true);
        }

        /// <summary>Puts the rows in the order of their text, and with deep the children of each row too.</summary>
        private void Sort(bool deep)
        {
            var sorted = new List<Node>(this);
            sorted.Sort((a, b) => string.Compare(a.Text, b.Text, System.StringComparison.CurrentCulture));
            Items.Clear();
            foreach (Node node in sorted)
                Items.Add(node);
            if (deep)
                foreach (Node node in sorted)
                    node.Nodes.Sort(true);
        }

        /// <summary>
        /// The rows named key, searched among these rows and, with includeSubNodes, their children.
        /// </summary>
        public Node[] Find(string key, bool includeSubNodes)
        {
            List<Node> found = new List<Node>();
            foreach (Node node in this)
            {
                if (node.Name == key)
                    found.Add(node);
                if (includeSubNodes)
                    found.AddRange(node.Nodes.Find(key, true));
            }
            return found.ToArray();
        }

        /// <summary>Adds a row, action telling what caused it; returns its index.</summary>
        public int Add(Node node, eTreeAction action)
        {
            Add(node);
            return IndexOf(node);
        }

        /// <summary>The rows as the library's CollectionBase (its NodeCollection derives from it): a list of the same rows.</summary>
        public static explicit operator System.Collections.CollectionBase(NodeCollection nodes)
        {
            return nodes == null ? null : new NodeCollectionList(nodes);
        }

        public void AddRange(Node[] nodes)
        {
            foreach (Node node in nodes)
                Add(node);
        }
    }
}
