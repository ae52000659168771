// Stand-in for DevComponents.DotNetBar.DisplayHelp of the DevComponents DotNetBar control library (not
// served by any registry): drawing helpers; only the double-buffering style flag is called.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public static class DisplayHelp
    {
        /// <summary>The control styles that make a control paint through a back buffer.</summary>
        public static ControlStyles DoubleBufferFlag => ControlStyles.OptimizedDoubleBuffer;
    }
}
