// Stand-in for DevComponents.DotNetBar.PopupOpenEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): a popup of an item is about to open.
using System;

namespace DevComponents.DotNetBar
{
    public class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
