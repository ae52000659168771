// Stand-in for DevComponents.DotNetBar.ButtonItem of the DevComponents DotNetBar control library
// (not served by any registry): a button item of a bar, ribbon or menu.
namespace DevComponents.DotNetBar
{
    public class ButtonItem : BaseItem
    {
    }
}
