// Stand-in for DevComponents.DotNetBar.SuperGrid.SuperGridControl of the DevComponents DotNetBar control library
// (not served by any registry): a grid control; its rows and columns stand in its primary grid panel.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class SuperGridControl : Control
    {
        public GridPanel PrimaryGrid { get; } = new GridPanel();
    }
}
