// Stand-in for DevComponents.DotNetBar.ItemPaintArgs of the DevComponents DotNetBar control library
// (not served by any registry): what an item paints itself with (surface, font, colours).
using System.Drawing;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public class ItemPaintArgs
    {
        public ItemPaintArgs(Graphics graphics, Font font, ColorScheme colors)
        {
            Graphics = graphics;
            Font = font;
            Colors = colors;
        }

        public Graphics Graphics { get; }

        public Font Font { get; set; }

        public ColorScheme Colors { get; }

        public ButtonItemRendererEventArgs ButtonItemRendererEventArgs { get; set; }

        /// <summary>The control that hosts the painted item.</summary>
        public System.Windows.Forms.Control ContainerControl { get; set; }
    }
}
