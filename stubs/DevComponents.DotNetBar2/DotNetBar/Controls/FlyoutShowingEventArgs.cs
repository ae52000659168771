// Stand-in for DevComponents.DotNetBar.Controls.FlyoutShowingEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): raised before a flyout opens; Cancel keeps it closed.
using System.ComponentModel;

namespace DevComponents.DotNetBar.Controls
{
    public class FlyoutShowingEventArgs : CancelEventArgs
    {
    }
}
