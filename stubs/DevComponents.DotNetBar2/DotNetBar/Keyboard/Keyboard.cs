// Stand-in for DevComponents.DotNetBar.Keyboard.Keyboard of the DevComponents DotNetBar control library
// (not served by any registry): the key layouts a keyboard control shows.
namespace DevComponents.DotNetBar.Keyboard
{
    public class Keyboard
    {
        public static Keyboard CreateDefaultKeyboard()
        {
            return new Keyboard();
        }
    }
}
