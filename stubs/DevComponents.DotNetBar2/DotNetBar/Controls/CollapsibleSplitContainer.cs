// Stand-in for DevComponents.DotNetBar.Controls.CollapsibleSplitContainer of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms split container (its panels, collapse and splitter).
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CollapsibleSplitContainer : SplitContainer
    {
    }
}
