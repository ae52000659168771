// Stand-in for DevComponents.DotNetBar.SuperTooltipEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the data of a tooltip about to show.
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class SuperTooltipEventArgs : CancelEventArgs
    {
        public SuperTooltipEventArgs(object source, SuperTooltipInfo info)
        {
            Source = source;
            TooltipInfo = info;
        }

        public object Source { get; }

        public SuperTooltipInfo TooltipInfo { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }
    }
}
