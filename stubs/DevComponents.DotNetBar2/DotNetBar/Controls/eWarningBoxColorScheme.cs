// Stand-in for DevComponents.DotNetBar.Controls.eWarningBoxColorScheme of the DevComponents DotNetBar control library
// (not served by any registry): the warning box's colour schemes.
namespace DevComponents.DotNetBar.Controls
{
    public enum eWarningBoxColorScheme
    {
        Default,
        Green,
        Yellow,
        Red
    }
}
