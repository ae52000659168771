// Stand-in for DevComponents.DotNetBar.SuperGrid.GridColumn of the DevComponents DotNetBar control library
// (not served by any registry): a grid column and its header text.

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumn
    {
        public string Text { get; set; } = "";
    }
}
