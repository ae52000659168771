// Stand-in for DevComponents.DotNetBar.Keyboard.KeyboardControl of the DevComponents DotNetBar control
// library (not served by any registry): the control that draws a keyboard; here a plain control holding it.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Keyboard
{
    public class KeyboardControl : Control
    {
        public Keyboard Keyboard { get; set; } = Keyboard.CreateDefaultKeyboard();

        /// <summary>The colours the keys are drawn with.</summary>
        public VirtualKeyboardColorTable ColorTable { get; set; }

        /// <summary>Whether the bar above the keys (its title and hide button) shows.</summary>
        public bool IsTopBarVisible { get; set; } = true;

        /// <summary>What draws the keys.</summary>
        public FlatStyleRenderer Renderer { get; set; }

        /// <summary>Raised with each key the keyboard sends.</summary>
        public event EventHandler<KeyboardKeyEventArgs> KeySent;
    }
}
