// Stand-in for DevComponents.DotNetBar.NavigationPane of the DevComponents DotNetBar control library
// (not served by any registry): an Outlook-style navigation pane, a plain container here.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class NavigationPane : ContainerControl
    {
        /// <summary>Lays the pane out again after its buttons were shown or hidden.</summary>
        public void ShowMoreButtons()
        {
            PerformLayout();
        }
    }
}
