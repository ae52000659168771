// Stand-in for DevComponents.DotNetBar.BackgroundColorBlend of the DevComponents DotNetBar control
// library (not served by any registry): one stop of a background gradient.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class BackgroundColorBlend
    {
        public BackgroundColorBlend()
        {
        }

        public BackgroundColorBlend(Color color, float position)
        {
            Color = color;
            Position = position;
        }

        public Color Color { get; set; }

        /// <summary>Where the stop lies, 0 at the start of the gradient and 1 at its end.</summary>
        public float Position { get; set; }
    }
}
