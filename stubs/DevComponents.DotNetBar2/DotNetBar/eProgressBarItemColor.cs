// Stand-in for DevComponents.DotNetBar.eProgressBarItemColor of the DevComponents DotNetBar control
// library (not served by any registry): the state colour a progress bar paints its chunk in.
namespace DevComponents.DotNetBar
{
    public enum eProgressBarItemColor
    {
        Normal,
        Error,
        Paused
    }
}
