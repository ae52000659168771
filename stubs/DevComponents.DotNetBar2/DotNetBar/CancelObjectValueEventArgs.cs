// Stand-in for DevComponents.DotNetBar.CancelObjectValueEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): an object about to be used, which a handler may cancel.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class CancelObjectValueEventArgs : CancelEventArgs
    {
        public CancelObjectValueEventArgs(object objectValue)
        {
            Data = objectValue;
        }

        public object Data { get; set; }
    }
}
