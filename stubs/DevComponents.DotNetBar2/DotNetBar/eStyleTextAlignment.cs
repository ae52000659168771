// Stand-in for DevComponents.DotNetBar.eStyleTextAlignment of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eStyleTextAlignment
    {
        Near,
        Center,
        Far
    }
}
