// Stand-in for DevComponents.DotNetBar.Charts.RotateDegrees of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts
{
    public enum RotateDegrees
    {
        NotSet,
        None,
        RotateDegrees0,
        RotateDegrees90,
        RotateDegrees180,
        RotateDegrees270,
        Auto
    }
}
