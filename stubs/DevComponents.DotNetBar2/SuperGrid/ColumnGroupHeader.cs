// Stand-in for DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader of the DevComponents DotNetBar control library
// (not served by any registry): a header over a group of columns (from its start to its end display index) and its text.

namespace DevComponents.DotNetBar.SuperGrid
{
    public class ColumnGroupHeader
    {
        public string Text { get; set; } = "";

        public string Name { get; set; }

        public string HeaderText { get; set; }

        public int MinRowHeight { get; set; }

        public int StartDisplayIndex { get; set; }

        public int EndDisplayIndex { get; set; }
    }
}
