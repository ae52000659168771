// Stand-in for DevComponents.DotNetBar.eButtonColor of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eButtonColor
    {
        Office2007WithBackground,
        OrangeWithBackground,
        Flat,
        BlueWithBackground,
        OfficeSkyBlue,
        Magenta,
        BlueOrb,
        MagentaWithBackground,
        Orange // chosen: 053's order screen names it
    }
}
