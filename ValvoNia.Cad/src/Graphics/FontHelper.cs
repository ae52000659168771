using System;
using System.Drawing.Text;
using System.Linq;

namespace ValvoNia.Cad.Graphics
{
    /// <summary>
    /// Questions about the fonts of the machine.
    /// </summary>
    public static class FontHelper
    {
        /// <summary>
        /// True when a font family of that name (case ignored) is installed.
        /// </summary>
        public static bool IsFontInstalled(string fontName)
        {
            if (string.IsNullOrEmpty(fontName))
                return false;
            using (var fonts = new InstalledFontCollection())
            {
                return fonts.Families.Any(f => string.Equals(f.Name, fontName, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
