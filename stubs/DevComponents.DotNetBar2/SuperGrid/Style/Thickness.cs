// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.Thickness of the DevComponents DotNetBar control library (not
// served by any registry): widths of the four sides of a border.

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class Thickness
    {
        public Thickness(int all)
            : this(all, all, all, all)
        {
        }

        public Thickness(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }
    }
}
