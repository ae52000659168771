// Stand-in for DevComponents.DotNetBar.CancelIntValueEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): a proposed new whole-number value that a handler may refuse.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class CancelIntValueEventArgs : CancelEventArgs
    {
        public int NewValue { get; set; }

        public eEventSource EventSource { get; set; }
    }
}
