// Stand-in for DevComponents.DotNetBar.SuperGrid.GridTextRow of the DevComponents DotNetBar control library
// (not served by any registry): a row of a grid panel that shows a text, such as its caption.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridTextRow
    {
        public string Text { get; set; } = "";

        public bool AllowSelection { get; set; } = true;

        public int RowHeight { get; set; }

        /// <summary>Whether the row is shown.</summary>
        public bool Visible { get; set; } = true;
    }
}
