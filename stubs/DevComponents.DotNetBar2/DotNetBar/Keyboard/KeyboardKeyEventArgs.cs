// Stand-in for DevComponents.DotNetBar.Keyboard.KeyboardKeyEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): the key a keyboard control has sent.
using System;

namespace DevComponents.DotNetBar.Keyboard
{
    public class KeyboardKeyEventArgs : EventArgs
    {
        public KeyboardKeyEventArgs(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
