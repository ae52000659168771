// Stand-in for DevComponents.DotNetBar.Keyboard.KeysExtended of the DevComponents DotNetBar control library
// (not served by any registry): the keys a keyboard control sends beside the plain keys.
namespace DevComponents.DotNetBar.Keyboard
{
    public static class KeysExtended
    {
        /// <summary>The key that closes the panel holding the keyboard.</summary>
        public const string CloseKeysPanel = "{CLOSEKEYSPANEL}";
    }
}
