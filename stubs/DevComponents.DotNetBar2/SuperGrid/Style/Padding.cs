// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.Padding of the DevComponents DotNetBar control library (not
// served by any registry): the space kept on the four sides of a content.

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class Padding : Thickness
    {
        public Padding(int all)
            : base(all)
        {
        }

        public Padding(int left, int right, int top, int bottom)
            : base(left, right, top, bottom)
        {
        }
    }
}
