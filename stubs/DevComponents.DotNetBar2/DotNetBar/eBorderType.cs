// Stand-in for DevComponents.DotNetBar.eBorderType of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eBorderType
    {
        None,
        SingleLine,
        DoubleLine,
        Single,
        Etched,
        RaisedInner,
        Sunken,
        RoundCorner
    }
}
