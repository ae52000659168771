// Stand-in for DevComponents.DotNetBar.SuperTabControlBox of the DevComponents DotNetBar control library
// (not served by any registry): the menu and close boxes at the end of the tab strip; the stand-in
// draws no strip buttons, so they only hold their settings.
namespace DevComponents.DotNetBar
{
    public class SuperTabControlBox : BaseItem
    {
        public BaseItem MenuBox { get; } = new BaseItem();

        public BaseItem CloseBox { get; } = new BaseItem();
    }
}
