// Stand-in for DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader of the DevComponents DotNetBar control library
// (not served by any registry): a header over a group of columns and its text.

namespace DevComponents.DotNetBar.SuperGrid
{
    public class ColumnGroupHeader
    {
        public string Text { get; set; } = "";
    }
}
