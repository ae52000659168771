/*
 * Exposes a font and a minimum size that can be read and written together.
 */
using System.Drawing;

namespace ValvoNia.UI
{
    public interface IFontManager
    {
        #region Public Properties
        Font Font { get; set; }

        Size MinimumSize { get; set; } 
        #endregion
    }
}
