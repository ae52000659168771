// Stand-in for DevComponents.DotNetBar.Charts.Style.Thickness of the DevComponents DotNetBar chart library
// (not served by any registry): the width of each border side.

namespace DevComponents.DotNetBar.Charts.Style
{
    public class Thickness
    {
        public Thickness(int all)
        {
            Left = Right = Top = Bottom = all;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}
