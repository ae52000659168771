/*
 * Wraps the integer input so its Font is managed: the overridden property hands every get and set
 * to a FontManager created lazily with the flag true, and ScaleControl asks the manager to update
 * the font once base scaling is done.
 */
using DevComponents.Editors;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ValvoNia.UI
{
    public class SpIntegerInput : IntegerInput, IFontManager
    {
        #region 字体管理器

        FontManager fontManager;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontManager FontManager
        {
            get
            {
                // Created on first access, whether from Font, ScaleControl or any other caller, so
                // the constructor needs no setup for it.
                if (fontManager == null)
                    fontManager = new FontManager(this, true);
                return fontManager;
            }
        }

        public override Font Font
        {
            get { return FontManager.Font; }
            set { FontManager.Font = value; }
        }

        #endregion

        public SpIntegerInput()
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
            // Reaches the control's inherited font, not the manager.
            get { return base.Font; }
            set { base.Font = value; }
        }
    }
}
