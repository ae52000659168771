// Stand-in for DevComponents.DotNetBar.Charts.PointMarkerType of the DevComponents DotNetBar chart library
// (not served by any registry): its values.

namespace DevComponents.DotNetBar.Charts
{
    public enum PointMarkerType
    {
        NotSet,
        None,
        Ellipse,
        Circle,
        Rectangle,
        Square,
        Triangle,
        Star,
        Diamond,
        Cross,
        Image
    }
}
