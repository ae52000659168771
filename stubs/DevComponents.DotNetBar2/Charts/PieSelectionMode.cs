// Stand-in for DevComponents.DotNetBar.Charts.PieSelectionMode of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts
{
    public enum PieSelectionMode
    {
        NotSet,
        None,
        SingleSlice
    }
}
