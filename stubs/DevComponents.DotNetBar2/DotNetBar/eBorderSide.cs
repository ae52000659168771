// Stand-in for DevComponents.DotNetBar.eBorderSide of the DevComponents DotNetBar control library
// (not served by any registry): the sides of a panel that get a border.
using System;

namespace DevComponents.DotNetBar
{
    [Flags]
    public enum eBorderSide
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        All = Left | Right | Top | Bottom
    }
}
