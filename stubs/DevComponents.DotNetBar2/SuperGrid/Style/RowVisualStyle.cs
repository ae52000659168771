// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.RowVisualStyle of the DevComponents DotNetBar control library
// (not served by any registry): the background a grid row is drawn with.
namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class RowVisualStyle
    {
        private Background background;

        /// <summary>Made on first read, as the library's, so a colour can be set on it straight away.</summary>
        public Background Background
        {
            get { return background ?? (background = new Background()); }
            set { background = value; }
        }
    }
}
