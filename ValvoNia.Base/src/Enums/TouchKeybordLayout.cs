/*
 * Touch keyboard layouts: Default (0), and Azerty, which takes 1 by implicit increment.
 */
namespace ValvoNia.Base.Enums
{
    public enum TouchKeybordLayout
    {
        Default = 0,
        Azerty
    }
}
