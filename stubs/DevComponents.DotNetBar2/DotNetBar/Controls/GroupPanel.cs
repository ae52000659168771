// Stand-in for DevComponents.DotNetBar.Controls.GroupPanel of the DevComponents DotNetBar control
// library (not served by any registry): a styled panel that groups controls.
namespace DevComponents.DotNetBar.Controls
{
    public class GroupPanel : PanelControl
    {
    }
}
