// Stand-in for DevComponents.DotNetBar.ColorEx of the DevComponents DotNetBar control library
// (not served by any registry): a colour with its own alpha, or one taken from the colour scheme.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorEx
    {
        public Color Color { get; set; } = Color.Empty;

        public int Alpha { get; set; } = 255;

        public eColorSchemePart ColorSchemePart { get; set; } = eColorSchemePart.None;

        /// <summary>A plain colour given where a style colour is taken (a bar's border colour set to a system colour).</summary>
        public static implicit operator ColorEx(Color color)
        {
            return new ColorEx { Color = color };
        }

        /// <summary>
        /// The colour as it is painted: the scheme part's colour when one is named, with Alpha applied.
        /// </summary>
        internal Color GetColor()
        {
            Color c = Color;
            switch (ColorSchemePart)
            {
                case eColorSchemePart.PanelBorder:
                    c = SystemColors.ControlDark;
                    break;
                case eColorSchemePart.PanelText:
                    c = SystemColors.ControlText;
                    break;
            }
            if (c.IsEmpty)
                return c;
            return Color.FromArgb(Alpha, c);
        }
    }
}
