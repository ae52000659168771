// Stand-in for DevComponents.DotNetBar.Charts.MouseDoubleClickSliceAction of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts
{
    public enum MouseDoubleClickSliceAction
    {
        NotSet,
        None,
        DetachSliceAtMouse
    }
}
