// Stand-in for DevComponents.DotNetBar.Rendering.GlobalManager of the DevComponents DotNetBar control library
// (not served by any registry): holds the renderer that the controls paint with.

namespace DevComponents.DotNetBar.Rendering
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
