// Stand-in for DevComponents.DotNetBar.Keyboard.KeyboardControl of the DevComponents DotNetBar control
// library (not served by any registry): the control that draws a keyboard; here a plain control holding it.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Keyboard
{
    public class KeyboardControl : Control
    {
        public Keyboard Keyboard { get; set; } = Keyboard.CreateDefaultKeyboard();
    }
}
