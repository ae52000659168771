// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles of the DevComponents DotNetBar control library
// (not served by any registry): the styles of a cell in its plain, empty, selected and selected-under-the-mouse states.

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class CellVisualStyles
    {
        private CellVisualStyle defaultStyle;
        private CellVisualStyle readOnlyStyle;

        /// <summary>Made on first read, as the library's; a style set here replaces it (null makes a fresh one on the next read).</summary>
        public CellVisualStyle Default
        {
            get { return defaultStyle ?? (defaultStyle = new CellVisualStyle()); }
            set { defaultStyle = value; }
        }

        public CellVisualStyle Empty { get; } = new CellVisualStyle();

        public CellVisualStyle Selected { get; } = new CellVisualStyle();

        public CellVisualStyle SelectedMouseOver { get; } = new CellVisualStyle();

        public CellVisualStyle ReadOnlySelected { get; } = new CellVisualStyle();

        public CellVisualStyle ReadOnlySelectedMouseOver { get; } = new CellVisualStyle();

        /// <summary>Made on first read, as the library's; a style set here replaces it (null makes a fresh one on the next read).</summary>
        public CellVisualStyle ReadOnly
        {
            get { return readOnlyStyle ?? (readOnlyStyle = new CellVisualStyle()); }
            set { readOnlyStyle = value; }
        }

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
