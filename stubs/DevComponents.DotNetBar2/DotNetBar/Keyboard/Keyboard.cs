// Stand-in for DevComponents.DotNetBar.Keyboard.Keyboard of the DevComponents DotNetBar control library
// (not served by any registry): the key layouts a keyboard control shows.
using System.Collections.Generic;

namespace DevComponents.DotNetBar.Keyboard
{
    public class Keyboard
    {
        /// <summary>The keyboard's layouts; a key's layout index counts in the order they are added.</summary>
        public List<KeyboardLayout> Layouts { get; } = new List<KeyboardLayout>();

        /// <summary>The index in Layouts of the layout shown.</summary>
        public int CurrentLayoutIndex { get; set; }

        public static Keyboard CreateDefaultKeyboard()
        {
            return new Keyboard();
        }
    }
}
