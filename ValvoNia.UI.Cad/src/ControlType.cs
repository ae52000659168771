/*
 * Lists the kinds of viewport control; Unknown, listed first, is the zero default.
 */
namespace ValvoNia.UI.Cad
{
    public enum ControlType
    {
        Unknown,
        Preview,
        Dimensioning,
        Autocad2D,
        Drafter,
    }
}
