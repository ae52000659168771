using System;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics
{
    public delegate void GraphicsChangedEventHandler(object sender, GraphicsChangedEventArgs e);

    /// <summary>
    /// Raised by a graphic manager when its graphics object is set; viewports redraw from it.
    /// </summary>
    public class GraphicsChangedEventArgs : EventArgs
    {
        public GraphicsObject Graphics { get; }

        public GraphicsChangedEventArgs(GraphicsObject graphics)
        {
            Graphics = graphics;
        }
    }
}
