// Stand-in for DevComponents.DotNetBar.eSuperTabStyle of the DevComponents DotNetBar control library
// (not served by any registry): the look of a SuperTabControl's tabs.
namespace DevComponents.DotNetBar
{
    public enum eSuperTabStyle
    {
        Office2007,
        VisualStudio2008Document
    }
}
