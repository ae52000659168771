// Stand-in for DevComponents.AdvTree.ColumnWidth of the DevComponents DotNetBar control library (not
// served by any registry): a column's width in pixels or in percent of the tree.
namespace DevComponents.AdvTree
{
    public class ColumnWidth
    {
        public int Absolute { get; set; }

        public int Relative { get; set; }

        public bool AutoSize { get; set; }

        /// <summary>Whether an auto-sized column stays at least as wide as its header.</summary>
        public bool AutoSizeMinHeader { get; set; }
    }
}
