// Stand-in for DevComponents.DotNetBar.Metro.MetroAppForm of the DevComponents DotNetBar control
// library (not served by any registry): the plain Windows Forms form; a modal panel is laid over
// the whole client area, on top of the other controls, without the sliding animation.
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar.Metro
{
    public class MetroAppForm : Form
    {
        public void ShowModalPanel(Control panel)
        {
            ShowModalPanel(panel, eSlideSide.Left);
        }

        public void ShowModalPanel(Control panel, eSlideSide slideFromSide)
        {
            ShowModalPanel(panel, slideFromSide, 0);
        }

        public void ShowModalPanel(Control panel, eSlideSide slideFromSide, int animationTimeMilliseconds)
        {
            panel.Bounds = ClientRectangle;
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            if (!Controls.Contains(panel))
                Controls.Add(panel);
            panel.BringToFront();
            panel.Visible = true;
        }

        public void CloseModalPanel(Control panel)
        {
            CloseModalPanel(panel, eSlideSide.Left);
        }

        public void CloseModalPanel(Control panel, eSlideSide slideOutToSide)
        {
            Controls.Remove(panel);
        }
    }
}
