// Stand-in for DevComponents.DotNetBar.ShapeDescriptor of the DevComponents DotNetBar control library
// (not served by any registry): the outline a button is given (ButtonX.Shape).
namespace DevComponents.DotNetBar
{
    public abstract class ShapeDescriptor
    {
    }
}
