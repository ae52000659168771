// Stand-in for DevComponents.DotNetBar.eColorItemBorder of the DevComponents DotNetBar control library
// (not served by any registry).
using System;

namespace DevComponents.DotNetBar
{
    [Flags]
    public enum eColorItemBorder
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        All = Left | Right | Top | Bottom
    }
}
