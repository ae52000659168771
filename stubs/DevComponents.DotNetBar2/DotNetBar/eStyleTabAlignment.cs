// Stand-in for DevComponents.DotNetBar.eStyleTabAlignment of the DevComponents DotNetBar control library
// (not served by any registry): where the items of a bar are aligned.
namespace DevComponents.DotNetBar
{
    public enum eStyleTabAlignment
    {
        Near,
        Center,
        Far
    }
}
