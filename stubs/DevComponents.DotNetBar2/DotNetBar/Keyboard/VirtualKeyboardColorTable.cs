// Stand-in for DevComponents.DotNetBar.Keyboard.VirtualKeyboardColorTable of the DevComponents DotNetBar control
// library (not served by any registry): the colours a keyboard is drawn with; here held only.
using System.Drawing;

namespace DevComponents.DotNetBar.Keyboard
{
    public class VirtualKeyboardColorTable
    {
        public Color BackgroundColor { get; set; }

        public Color DarkKeysColor { get; set; }

        public Color DownKeysColor { get; set; }

        public Color DownTextColor { get; set; }

        public Color KeysColor { get; set; }

        public Color LightKeysColor { get; set; }

        public Color PressedKeysColor { get; set; }

        public Color TextColor { get; set; }

        public Color ToggleTextColor { get; set; }

        public Color TopBarTextColor { get; set; }
    }
}
