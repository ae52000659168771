// Stand-in for DevComponents.DotNetBar.Controls.TabFormPanel of the DevComponents DotNetBar control
// library (not served by any registry): the page panel that a TabFormItem shows in a TabFormControl.
namespace DevComponents.DotNetBar.Controls
{
    public class TabFormPanel : PanelControl
    {
    }
}
