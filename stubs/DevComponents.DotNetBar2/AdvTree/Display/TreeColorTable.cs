// Stand-in for DevComponents.AdvTree.Display.TreeColorTable of the DevComponents DotNetBar control
// library (not served by any registry): the colours of the advanced tree.
namespace DevComponents.AdvTree.Display
{
    public class TreeColorTable
    {
        public TreeSelectionColors Selection { get; set; } = new TreeSelectionColors();
    }
}
