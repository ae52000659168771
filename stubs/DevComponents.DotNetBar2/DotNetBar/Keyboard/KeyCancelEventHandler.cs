// Stand-in for DevComponents.DotNetBar.Keyboard.KeyCancelEventHandler of the DevComponents DotNetBar control
// library (not served by any registry).
namespace DevComponents.DotNetBar.Keyboard
{
    public delegate void KeyCancelEventHandler(object sender, KeyboardKeyCancelEventArgs e);
}
