// Stand-in for DevComponents.DotNetBar.Rendering.ButtonItemRendererEventArgs of the DevComponents DotNetBar
// control library (not served by any registry): the surface and the button a renderer draws.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class ButtonItemRendererEventArgs : EventArgs
    {
        public ButtonItemRendererEventArgs(Graphics g, ButtonItem button)
        {
            Graphics = g;
            ButtonItem = button;
        }

        public Graphics Graphics;

        public ButtonItem ButtonItem;
    }
}
