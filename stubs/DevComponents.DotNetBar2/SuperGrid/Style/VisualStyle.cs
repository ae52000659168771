// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.VisualStyle of the DevComponents DotNetBar control library
// (not served by any registry): the text colour and background an element of the grid is drawn with.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class VisualStyle
    {
        public Color TextColor { get; set; } = Color.Empty;

        internal Background background;

        /// <summary>Made on first read, as the library's, so a colour can be set on it straight away.</summary>
        public Background Background
        {
            get { return background ?? (background = new Background()); }
            set { background = value; }
        }
    }
}
