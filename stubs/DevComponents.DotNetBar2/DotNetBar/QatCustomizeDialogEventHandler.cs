// Stand-in for DevComponents.DotNetBar.QatCustomizeDialogEventHandler of the DevComponents DotNetBar control library
// (not served by any registry): the handler of RibbonControl.BeforeQatCustomizeDialog.

namespace DevComponents.DotNetBar
{
    public delegate void QatCustomizeDialogEventHandler(object sender, QatCustomizeDialogEventArgs e);
}
