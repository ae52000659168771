// Stand-in for DevComponents.DotNetBar.Layout.LayoutControlItem of the DevComponents DotNetBar control
// library (not served by any registry): one cell of a layout control, with its caption and size.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Layout
{
    public class LayoutControlItem
    {
        public Control Control { get; set; }

        public string Name { get; set; }

        public string Text { get; set; } = "";

        public int Width { get; set; }

        public int Height { get; set; }

        public Size MinSize { get; set; }
    }
}
