// Stand-in for DevComponents.DotNetBar.Rendering.Office2007DataGridViewColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours of grid headers and rows.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007DataGridViewColorTable
    {
        public Color BackgroundColor { get; set; } = SystemColors.AppWorkspace;

        public LinearGradientColorTable ColumnHeaderNormalBackground { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable ColumnHeaderMouseOverBackground { get; set; } = new LinearGradientColorTable();

        public Color ColumnHeaderMouseOverBorder { get; set; } = Color.Empty;

        public LinearGradientColorTable ColumnHeaderPressedBackground { get; set; } = new LinearGradientColorTable();

        public Color ColumnHeaderPressedBorder { get; set; } = Color.Empty;

        public LinearGradientColorTable ColumnHeaderSelectedMouseOverBackground { get; set; } = new LinearGradientColorTable();

        public Color ColumnHeaderSelectedMouseOverBorder { get; set; } = Color.Empty;

        public LinearGradientColorTable RowSelectedMouseOverBackground { get; set; } = new LinearGradientColorTable();

        public Color RowSelectedMouseOverBorder { get; set; } = Color.Empty;

        public LinearGradientColorTable RowNormalBackground { get; set; } = new LinearGradientColorTable(Color.White);
    }
}
