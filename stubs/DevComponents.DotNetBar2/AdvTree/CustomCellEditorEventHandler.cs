// Stand-in for DevComponents.AdvTree.CustomCellEditorEventHandler of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.AdvTree
{
    public delegate void CustomCellEditorEventHandler(object sender, CustomCellEditorEventArgs e);
}
