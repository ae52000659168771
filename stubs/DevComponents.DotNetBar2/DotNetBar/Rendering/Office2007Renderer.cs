// Stand-in for DevComponents.DotNetBar.Rendering.Office2007Renderer of the DevComponents DotNetBar control library
// (not served by any registry): the renderer that holds the colour table the controls paint with.
namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007Renderer : BaseRenderer
    {
        public Office2007Renderer()
            : this(new Office2007ColorTable())
        {
        }

        public Office2007Renderer(Office2007ColorTable colorTable)
        {
            ColorTable = colorTable;
        }

        public Office2007ColorTable ColorTable { get; set; }
    }
}
