// Stand-in for DevComponents.DotNetBar.Charts.Style.Padding of the DevComponents DotNetBar chart library
// (not served by any registry): the four spaces around an element.

namespace DevComponents.DotNetBar.Charts.Style
{
    public class Padding
    {
        public Padding() { }

        public Padding(int all) : this(all, all, all, all) { }

        public Padding(int left, int right, int top, int bottom)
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
