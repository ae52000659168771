// Stand-in for DevComponents.DotNetBar.Keyboard.KeyboardKeyCancelEventArgs of the DevComponents DotNetBar
// control library (not served by any registry): the key a touch keyboard is about to send, which a handler may cancel.
using System.ComponentModel;

namespace DevComponents.DotNetBar.Keyboard
{
    public class KeyboardKeyCancelEventArgs : CancelEventArgs
    {
        public KeyboardKeyCancelEventArgs(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
