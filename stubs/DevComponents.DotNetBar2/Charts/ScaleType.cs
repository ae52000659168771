// Stand-in for DevComponents.DotNetBar.Charts.ScaleType of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts
{
    public enum ScaleType
    {
        NotSet,
        DateTime,
        Qualitative,
        Quantitative
    }
}
