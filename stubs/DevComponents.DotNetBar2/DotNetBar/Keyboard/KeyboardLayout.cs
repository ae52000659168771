// Stand-in for DevComponents.DotNetBar.Keyboard.KeyboardLayout of the DevComponents DotNetBar control library
// (not served by any registry): one page of keys of a keyboard.
using System.Collections.Generic;

namespace DevComponents.DotNetBar.Keyboard
{
    public abstract class KeyboardLayout
    {
        /// <summary>The layout's keys in the order they were added.</summary>
        public List<Key> Keys { get; } = new List<Key>();
    }
}
