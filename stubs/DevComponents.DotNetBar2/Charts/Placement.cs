// Stand-in for DevComponents.DotNetBar.Charts.Placement of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts
{
    public enum Placement
    {
        NotSet,
        Inside,
        Outside,
        Right
    }
}
