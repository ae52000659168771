/*
 * Gives the combo box a font manager: the public Font property routes through a FontManager made
 * on first use, which is refreshed after each scaling pass and disposed with the control.
 */
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ValvoNia.UI
{
    public class SpComboBox : ComboBoxEx, IFontManager
    {
        #region 字体管理器

        FontManager fontManager;
        /// <summary>
        /// Kept out of the property grid and of designer-generated code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontManager FontManager
        {
            get
            {
                if (fontManager == null)
                    fontManager = new FontManager(this, false);
                return fontManager;
            }
        }

        public override Font Font
        {
            get { return FontManager.Font; }
            set { FontManager.Font = value; }
        }

        #endregion

        public SpComboBox()
        {

        }

        #region Scale

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            FontManager.UpdateFont();
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            fontManager.Dispose();
        }

        Font IFontManager.Font
        {
            // Goes to base.Font, past the override, so the manager's writes reach the control
            // rather than looping back into the manager.
            get { return base.Font; }
            set { base.Font = value; }
        }
    }
}
