// Stand-in for DevComponents.DotNetBar.MicroChartItem of the DevComponents DotNetBar control library
// (not served by any registry): a small chart item of a bar, with a text beside it.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class MicroChartItem : BaseItem
    {
        /// <summary>The colour of the item's text.</summary>
        public Color TextColor { get; set; } = Color.Empty;

        /// <summary>The width in pixels given to the item's text.</summary>
        public int TextWidth { get; set; }
    }
}
