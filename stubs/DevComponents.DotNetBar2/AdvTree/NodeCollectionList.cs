// Stand-in piece for the DevComponents DotNetBar control library (not served by any registry): the rows of a
// NodeCollection seen as a System.Collections.CollectionBase, which the library's NodeCollection derives from.
// Callers cast a tree's Nodes/SelectedNodes to CollectionBase to walk them; the list holds the rows as they were
// at the cast.
using System.Collections;
using System.Collections.Generic;

namespace DevComponents.AdvTree
{
    public sealed class NodeCollectionList : CollectionBase
    {
        internal NodeCollectionList(IEnumerable<Node> nodes)
        {
            foreach (Node node in nodes)
                InnerList.Add(node);
        }

        public Node this[int index] => (Node)InnerList[index];
    }
}
