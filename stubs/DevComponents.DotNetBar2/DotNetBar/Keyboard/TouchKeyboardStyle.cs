// Stand-in for DevComponents.DotNetBar.Keyboard.TouchKeyboardStyle of the DevComponents DotNetBar control
// library (not served by any registry): whether and how a control shows the touch keyboard.
namespace DevComponents.DotNetBar.Keyboard
{
    public enum TouchKeyboardStyle
    {
        No,
        Inline,
        Floating
    }
}
