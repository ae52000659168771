// Stand-in for DevComponents.DotNetBar.Controls.DataNodeEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): the node a tree created for an item (or a group) of its data.
using System;
using DevComponents.AdvTree;

namespace DevComponents.DotNetBar.Controls
{
    public class DataNodeEventArgs : EventArgs
    {
        public DataNodeEventArgs(Node node, object dataItem)
        {
            Node = node;
            DataItem = dataItem;
        }

        public Node Node { get; }

        public object DataItem { get; }
    }
}
