// Stand-in for DevComponents.DotNetBar.DocumentBaseContainer of the DevComponents DotNetBar control library
// (not served by any registry): one cell of a document dock layout.
namespace DevComponents.DotNetBar
{
    public abstract class DocumentBaseContainer
    {
    }
}
