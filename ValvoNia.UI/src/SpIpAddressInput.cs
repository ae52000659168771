/*
 * Adds managed fonts to the IP address input: Font is redirected to a FontManager constructed on
 * demand with true, the explicit IFontManager.Font exposes the inherited font for the manager to
 * use, and scaling ends with a font update.
 */
using DevComponents.Editors;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ValvoNia.UI
{
    public class SpIpAddressInput : IpAddressInput, IFontManager
    {
        #region 字体管理器

        FontManager fontManager;
        /// <summary>
        /// Non-browsable and hidden from serialization, so forms never show or store the manager.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontManager FontManager
        {
            get
            {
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

        public SpIpAddressInput()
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
            // Runs after base disposal, releasing the manager together with the control.
            fontManager.Dispose();
        }

        Font IFontManager.Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }
    }
}
