// Stand-in for DevComponents.DotNetBar.SuperGrid.GridImageEditControl of the DevComponents DotNetBar control library
// (not served by any registry): the image a grid cell shows, taken from an image list, and how it is sized.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridImageEditControl : Control
    {
        public ImageList ImageList { get; set; }

        public ImageSizeMode ImageSizeMode { get; set; }
    }
}
