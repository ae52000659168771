// Stand-in for DevComponents.DotNetBar.ColorItem of the DevComponents DotNetBar control library (not served
// by any registry): one colour swatch of a colour picker.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorItem : BaseItem
    {
        public ColorItem(string name, string text, Color color)
        {
            Name = name;
            Text = text;
            Color = color;
        }

        public Color Color { get; set; }

        /// <summary>The sides of the swatch that get a border.</summary>
        public eColorItemBorder Border { get; set; } = eColorItemBorder.All;

        public bool AutoCollapseOnClick { get; set; } = true;
    }
}
