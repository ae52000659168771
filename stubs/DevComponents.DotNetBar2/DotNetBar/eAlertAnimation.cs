// Stand-in for DevComponents.DotNetBar.eAlertAnimation of the DevComponents DotNetBar control library
// (not served by any registry): how an alert balloon comes into view.
namespace DevComponents.DotNetBar
{
    public enum eAlertAnimation
    {
        None,
        BottomToTop
    }
}
