// Stand-in for DevComponents.DotNetBar.SuperGrid.GridButtonXEditControl of the DevComponents DotNetBar control library
// (not served by any registry): the button a grid cell is edited with; it is bound to its cell and shows the cell's value.
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridButtonXEditControl : ButtonX
    {
        public GridCell EditorCell { get; private set; }

        /// <summary>How the button is stretched to fill its cell.</summary>
        public StretchBehavior StretchBehavior { get; set; }

        public virtual void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            EditorCell = cell;
            Text = cell?.Value?.ToString() ?? "";
            if (style != null)
            {
                if (!style.TextColor.IsEmpty)
                    ForeColor = style.TextColor;
                if (style.Font != null)
                    Font = style.Font;
            }
        }
    }
}
