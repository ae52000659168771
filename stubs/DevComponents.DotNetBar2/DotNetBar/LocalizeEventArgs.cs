// Stand-in for DevComponents.DotNetBar.LocalizeEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the key of a caption the library asks for, and the answer.
using System;

namespace DevComponents.DotNetBar
{
    public class LocalizeEventArgs : EventArgs
    {
        public LocalizeEventArgs(string key, string localizedValue)
        {
            Key = key;
            LocalizedValue = localizedValue;
        }

        public string Key { get; }

        public string LocalizedValue { get; set; }

        public bool Handled { get; set; }
    }
}
