// Stand-in for DevComponents.DotNetBar.eBorderCorners of the DevComponents DotNetBar control library
// (not served by any registry): the corners of a border that are drawn rounded.
using System;

namespace DevComponents.DotNetBar
{
    [Flags]
    public enum eBorderCorners
    {
        None = 0,         // chosen
        TopLeft = 1,      // chosen
        TopRight = 2,     // chosen
        BottomLeft = 4,   // chosen
        BottomRight = 8   // chosen
    }
}
