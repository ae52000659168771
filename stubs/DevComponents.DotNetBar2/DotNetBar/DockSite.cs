// Stand-in for DevComponents.DotNetBar.DockSite of the DevComponents DotNetBar control library
// (not served by any registry): the panel at a form's edge that holds docked bars.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class DockSite : Control
    {
        /// <summary>Lays the docked bars out again.</summary>
        public void RecalcLayout()
        {
            PerformLayout();
        }
    }
}
