// Stand-in for DevComponents.DotNetBar.Rendering.SuperTabItemColorTable of the DevComponents DotNetBar control
// library (not served by any registry): the colours of a SuperTabItem; this stand-in keeps its default states.
namespace DevComponents.DotNetBar.Rendering
{
    public class SuperTabItemColorTable
    {
        public SuperTabColorStates Default { get; set; } = new SuperTabColorStates();
    }
}
