// Stand-in for DevComponents.DotNetBar.Charts.AxisAlignment of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts
{
    public enum AxisAlignment
    {
        NotSet,
        Near,
        Far
    }
}
