// Stand-in for DevComponents.DotNetBar.Charts.SliceLabelOverlapMode of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts
{
    public enum SliceLabelOverlapMode
    {
        NotSet,
        Overlap
    }
}
