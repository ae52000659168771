// Stand-in for DevComponents.AdvTree.Display.TreeSelectionColors of the DevComponents DotNetBar control
// library (not served by any registry): the selection colours of the kinds of tree selection.
namespace DevComponents.AdvTree.Display
{
    public class TreeSelectionColors
    {
        public SelectionColorTable FullRowSelect { get; set; } = new SelectionColorTable();

        public SelectionColorTable HighlightCells { get; set; } = new SelectionColorTable();

        public SelectionColorTable NodeMarker { get; set; } = new SelectionColorTable();
    }
}
