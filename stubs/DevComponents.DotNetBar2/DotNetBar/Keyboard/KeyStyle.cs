// Stand-in for DevComponents.DotNetBar.Keyboard.KeyStyle of the DevComponents DotNetBar control library (not served by
// any registry): how a key is drawn.
namespace DevComponents.DotNetBar.Keyboard
{
    public enum KeyStyle
    {
        Normal,
        Light,
        Dark,
        Pressed,
        Toggled
    }
}
