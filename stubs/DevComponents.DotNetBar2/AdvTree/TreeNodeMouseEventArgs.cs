// Stand-in for DevComponents.AdvTree.TreeNodeMouseEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): a mouse action on a node.
using System;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class TreeNodeMouseEventArgs : EventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int delta, int x, int y)
        {
            Node = node;
            Button = button;
            Clicks = clicks;
            Delta = delta;
            X = x;
            Y = y;
        }

        public Node Node { get; }

        public MouseButtons Button { get; }

        public int Clicks { get; }

        public int Delta { get; }

        public int X { get; }

        public int Y { get; }
    }
}
