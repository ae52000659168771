// Stand-in for DevComponents.DotNetBar.Keyboard.TouchKeyboard of the DevComponents DotNetBar control library
// (not served by any registry): the component that shows a touch keyboard for the controls given to it; it
// keeps each control's style and shows nothing.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Keyboard
{
    public class TouchKeyboard : Component
    {
        private readonly Dictionary<Control, TouchKeyboardStyle> styles = new Dictionary<Control, TouchKeyboardStyle>();

        public event KeyCancelEventHandler SendingKey;

        public KeyboardControl KeyboardControl { get; } = new KeyboardControl();

        public Point FloatingLocation { get; set; }

        public Size FloatingSize { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }

        public string Text { get; set; } = "";

        public void SetShowTouchKeyboard(Control control, TouchKeyboardStyle style)
        {
            styles[control] = style;
        }
    }
}
