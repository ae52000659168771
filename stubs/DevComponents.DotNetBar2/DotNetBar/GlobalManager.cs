// Stand-in for DevComponents.DotNetBar.GlobalManager of the DevComponents DotNetBar control library
// (not served by any registry): holds the renderer that the controls paint with.
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public static class GlobalManager
    {
        private static BaseRenderer _renderer = new Office2007Renderer();

        public static BaseRenderer Renderer
        {
            get { return _renderer; }
            set { _renderer = value; }
        }
    }
}
