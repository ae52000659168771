// Stand-in for DevComponents.DotNetBar.Layout.LayoutItemBase of the DevComponents DotNetBar control
// library (not served by any registry): an item of a layout group, sized in pixels or in percent of its group.
using System.Drawing;

namespace DevComponents.DotNetBar.Layout
{
    public abstract class LayoutItemBase
    {
        public string Name { get; set; }

        public string Text { get; set; } = "";

        public int Width { get; set; }

        public int Height { get; set; }

        public eLayoutSizeType WidthType { get; set; }

        public eLayoutSizeType HeightType { get; set; }

        public Size MinSize { get; set; }

        public System.Windows.Forms.Padding Padding { get; set; }

        private bool visible = true;

        /// <summary>Whether the item shows: a hidden item takes no room in its group, and what it holds is hidden.</summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; ShowContent(value); }
        }

        /// <summary>Shows or hides what the item holds.</summary>
        internal virtual void ShowContent(bool show)
        {
        }

        /// <summary>Places the item (and what it holds) in the given rectangle of the layout control.</summary>
        internal abstract void Arrange(Rectangle bounds);
    }
}
