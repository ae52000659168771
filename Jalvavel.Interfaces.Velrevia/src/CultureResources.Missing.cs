using System.Drawing;

/// <summary>
/// The fonts of the current culture that the designers take their fonts from (FormBaseOptions' tab strip);
/// no piece holds it: the default font of the controls.
/// </summary>
internal static class CultureResources
{
    public static Font getDefaultFont()
    {
        return System.Windows.Forms.Control.DefaultFont;
    }
}
