// Stand-in for DevComponents.DotNetBar.eStyle of the DevComponents DotNetBar control library
// (not served by any registry): the application-wide style that StyleManager applies.
namespace DevComponents.DotNetBar
{
    public enum eStyle
    {
        Office2019Colorful,
        Metro,
        Office2007Silver
    }
}
