// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle of the DevComponents DotNetBar control library
// (not served by any registry): the colours and font a grid cell is drawn with.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class CellVisualStyle : VisualStyle
    {
        public Color BackColor { get; set; } = Color.Empty;

        public Font Font { get; set; }

        public Alignment Alignment { get; set; }

        public Tbool AllowMultiLine { get; set; }

        /// <summary>The image drawn in the cell, where ImageAlignment places it; null draws none.</summary>
        public Image Image { get; set; }

        public Alignment ImageAlignment { get; set; }

        /// <summary>The space kept around the image.</summary>
        public Padding ImagePadding { get; set; }

        /// <summary>The space kept between the cell's border and its content.</summary>
        public Padding Padding { get; set; }

        public BorderColor BorderColor { get; set; }

        public Thickness BorderThickness { get; set; }

        /// <summary>A new style with the same colours, font, alignment and background colours.</summary>
        public CellVisualStyle Copy()
        {
            CellVisualStyle copy = (CellVisualStyle)MemberwiseClone();
            if (background != null)
                copy.background = new Background { Color1 = background.Color1, Color2 = background.Color2 };
            return copy;
        }
    }
}
