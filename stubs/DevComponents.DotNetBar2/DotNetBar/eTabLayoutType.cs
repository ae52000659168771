// Stand-in for DevComponents.DotNetBar.eTabLayoutType of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eTabLayoutType
    {
        FitContainer,
        FixedWithNavigationBox,
        MultiLineFit,
        MultiLineFitContainer,
        MultiLineNoNavigationBox,
        SingleLineFixed,
        SingleLineAutoSize,
        // The spelling 100's Renrimex options screen uses.
        MultilineNoNavigationBox = MultiLineNoNavigationBox,
        MultiLineWithNavigationBox,
        SingleLineFit,
        // The layout 116's NordaVan export options screen sets.
        SingleLine,
        // Named by 116's PCS import options screen.
        MultilineWithNavigationBox = 8, // chosen
    }
}
