// Stand-in for DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme of the DevComponents DotNetBar control library
// (not served by any registry): the predefined colour schemes.
namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme
    {
        Blue,
        Black
    }
}
