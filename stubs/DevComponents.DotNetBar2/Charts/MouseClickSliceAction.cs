// Stand-in for DevComponents.DotNetBar.Charts.MouseClickSliceAction of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts
{
    public enum MouseClickSliceAction
    {
        NotSet,
        None,
        ExplodeSlice
    }
}
