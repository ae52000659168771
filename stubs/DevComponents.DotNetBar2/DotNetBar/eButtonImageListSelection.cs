// Stand-in for DevComponents.DotNetBar.eButtonImageListSelection of the DevComponents DotNetBar control library
// (not served by any registry): which image list of its bar a button takes its image from.
namespace DevComponents.DotNetBar
{
    public enum eButtonImageListSelection
    {
        NotSet,
        Default,
        Medium,
        Large
    }
}
