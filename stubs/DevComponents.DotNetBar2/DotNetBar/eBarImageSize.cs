// Stand-in for DevComponents.DotNetBar.eBarImageSize of the DevComponents DotNetBar control library
// (not served by any registry): the size of the images a bar's items show.

namespace DevComponents.DotNetBar
{
    public enum eBarImageSize
    {
        Default,
        Large
    }
}
