// Stand-in for DevComponents.DotNetBar.eTabStripStyle of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eTabStripStyle
    {
        Flat,
        Office2007,
        Office2007Document,
        Metro,
        SimulatedTheme,
        Office2010BackstageBlue,
        BrowserTabReversed,
        OutlookNonEdge,
        Office2010Backstage,
        StyleManagerControlled,
        OneNote,
        VS2005Document,
        OutlookPanel,
        Office2007Dock,
        Office2010,
        VS2010,
        VS2005Dock,
        // set by 103's Lorsaza import options screen
        Office2003Document,
        // set by 087's Trumpf export options screen
        ScrollableOneNote,
        // set by 053's workstation feedback details screen
        VS2005,
        // set by 036's Jalnevia job import options screen
        Office2007BackstageTab,
        // set by 093's web API options screen
        OfficeMobile2014,
        // set by 053's stock input screen
        Classic,
        // set by 053's workload sequencing screen (appended)
        VS2010Dock,
        // set by 053's nesting solution choice screen (appended)
        OutlookClassic
    }
}
