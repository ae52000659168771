// Stand-in for DevComponents.AdvTree.NodeConnector of the DevComponents DotNetBar control library (not
// served by any registry): how the lines between a tree's rows are drawn.
using System.Drawing;

namespace DevComponents.AdvTree
{
    public class NodeConnector
    {
        public Color LineColor { get; set; } = Color.Empty;
    }
}
