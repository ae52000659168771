// Stand-in for DevComponents.DotNetBar.Rendering.BaseRenderer of the DevComponents DotNetBar control library
// (not served by any registry): the base of the renderers that controls paint with.
namespace DevComponents.DotNetBar.Rendering
{
    public class BaseRenderer
    {
    }
}
