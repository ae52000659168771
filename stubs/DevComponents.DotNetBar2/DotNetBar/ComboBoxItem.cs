// Stand-in for DevComponents.DotNetBar.ComboBoxItem of the DevComponents DotNetBar control library
// (not served by any registry): a combo box item of a bar or ribbon.
namespace DevComponents.DotNetBar
{
    public class ComboBoxItem : BaseItem
    {
    }
}
