/*
 * Flow layout panel that turns on double buffering and user painting, all inside WM_PAINT, to cut
 * flicker when redrawn.
 */
using System.Windows.Forms;

namespace ElnoRa
{
    public class SP_FlowLayoutPanel : FlowLayoutPanel
    {
        public SP_FlowLayoutPanel()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
