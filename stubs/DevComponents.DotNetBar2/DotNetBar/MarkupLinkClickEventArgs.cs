// Stand-in for DevComponents.DotNetBar.MarkupLinkClickEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): the name and address of the markup link that was clicked.
using System;

namespace DevComponents.DotNetBar
{
    public class MarkupLinkClickEventArgs : EventArgs
    {
        public MarkupLinkClickEventArgs(string name, string hRef)
        {
            Name = name;
            HRef = hRef;
        }

        public string Name { get; }

        public string HRef { get; }
    }
}
