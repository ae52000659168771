// Stand-in for DevComponents.DotNetBar.Charts.AxisOrientation of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts
{
    public enum AxisOrientation
    {
        X,
        Y
    }
}
