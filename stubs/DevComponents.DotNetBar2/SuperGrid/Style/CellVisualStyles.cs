// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles of the DevComponents DotNetBar control library
// (not served by any registry): the styles of a cell in its plain, empty, selected and selected-under-the-mouse states.

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class CellVisualStyles
    {
        public CellVisualStyle Default { get; } = new CellVisualStyle();

        public CellVisualStyle Empty { get; } = new CellVisualStyle();

        public CellVisualStyle Selected { get; } = new CellVisualStyle();

        public CellVisualStyle SelectedMouseOver { get; } = new CellVisualStyle();

        public CellVisualStyle ReadOnly { get; } = new CellVisualStyle();

        public CellVisualStyle this[StyleType type]
        {
            get
            {
                switch (type)
                {
                    case StyleType.Empty: return Empty;
                    case StyleType.Selected: return Selected;
                    case StyleType.SelectedMouseOver: return SelectedMouseOver;
                    case StyleType.ReadOnly: return ReadOnly;
                    default: return Default;
                }
            }
        }
    }
}
