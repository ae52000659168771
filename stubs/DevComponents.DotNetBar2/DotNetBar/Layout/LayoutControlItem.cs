// Stand-in for DevComponents.DotNetBar.Layout.LayoutControlItem of the DevComponents DotNetBar control
// library (not served by any registry): one cell of a layout control, with its caption and size.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Layout
{
    public class LayoutControlItem : LayoutItemBase
    {
        public Control Control { get; set; }

        public Size ControlSize { get; set; }

        public bool TextVisible { get; set; } = true;

        internal override void ShowContent(bool show)
        {
            if (Control != null)
                Control.Visible = show;
        }

        internal override void Arrange(Rectangle bounds)
        {
            if (Control != null)
                Control.Bounds = bounds;
        }
    }
}
