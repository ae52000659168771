// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewX of the DevComponents DotNetBar control library
// (not served by any registry): the Windows Forms data grid view.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
        /// <summary>
        /// Called when the style of the StyleManager changed: the grid repaints itself.
        /// </summary>
        public void StyleManagerStyleChanged(eDotNetBarStyle newStyle)
        {
            Invalidate();
        }
    }
}
