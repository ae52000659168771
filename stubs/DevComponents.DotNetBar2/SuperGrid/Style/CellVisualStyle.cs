// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle of the DevComponents DotNetBar control library
// (not served by any registry): the colours and font a grid cell is drawn with.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class CellVisualStyle
    {
        public Color TextColor { get; set; } = Color.Empty;

        public Color BackColor { get; set; } = Color.Empty;

        public Font Font { get; set; }

        public Alignment Alignment { get; set; }

        private Background background;

        /// <summary>Made on first read, as the library's, so a colour can be set on it straight away.</summary>
        public Background Background
        {
            get { return background ?? (background = new Background()); }
            set { background = value; }
        }

        /// <summary>A new style with the same colours, font, alignment and background colours.</summary>
        public CellVisualStyle Copy()
        {
            CellVisualStyle copy = (CellVisualStyle)MemberwiseClone();
            if (background != null)
                copy.background = new Background { Color1 = background.Color1, Color2 = background.Color2 };
            return copy;
        }
    }
}
