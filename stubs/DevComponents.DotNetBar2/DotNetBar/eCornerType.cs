// Stand-in for DevComponents.DotNetBar.eCornerType of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eCornerType
    {
        Inherit,
        Square,
        Rounded,
        Rectangular,
        /// <summary>Cut corners (053's auto-mark editor sets it on its tab strip); this stand-in draws nothing, value chosen.</summary>
        Diagonal
    }
}
