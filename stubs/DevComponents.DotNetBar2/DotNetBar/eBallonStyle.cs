// Stand-in for DevComponents.DotNetBar.eBallonStyle of the DevComponents DotNetBar control library
// (not served by any registry): how a balloon is drawn.
namespace DevComponents.DotNetBar
{
    public enum eBallonStyle
    {
        Balloon,
        Alert,
        Office2007
    }
}
