// Stand-in for DevComponents.DotNetBar.DotNetBarPopupEventHandler of the DevComponents DotNetBar control library
// (not served by any registry): the handler of an item's popup that is about to open.
namespace DevComponents.DotNetBar
{
    public delegate void DotNetBarPopupEventHandler(object sender, PopupOpenEventArgs e);
}
