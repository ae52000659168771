// Stand-in for DevComponents.DotNetBar.Controls.SlidePanel of the DevComponents DotNetBar control library (not served by any
// registry): a panel that slides in from one side; here opening shows it and closing hides it (no animation, no slide-out
// button is drawn).
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class SlidePanel : UserControl
    {
        private bool isOpen = true;

        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; Visible = value; }
        }

        public bool SlideOutButtonVisible { get; set; }

        public eSlideSide SlideSide { get; set; }

        public Size SlideOutButtonSize { get; set; }

        public Size SlideOutActiveButtonSize { get; set; }
    }
}
