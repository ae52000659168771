// Stand-in for DevComponents.DotNetBar.eDotNetBarStyle of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle
    {
        StyleManagerControlled,
        Office2007,
        Office2010,
        Office2013,
        OfficeMobile2014,
        VS2005,
        VS2010,
        Windows7,
        Metro,
        Office2000,
        Office2003,
        Office2016,
        Windows2000,
        OfficeXP,
        // 057's job export options screen
        Windows2008
    }
}
