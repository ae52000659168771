using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ValvoNia.UI
{
    /// <summary>
    /// Date entry field that routes its font through a FontManager so the font follows screen
    /// scaling.
    /// </summary>
    public class SpDateTimeInput : DateTimeInput, IFontManager
    {
        #region 字体管理器

        FontManager fontManager;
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
            // This reads Font, as the other Jalvavel inputs do, so callers see the
            // font that was set, not the scaled one the manager applied.
            get { return FontManager.Font; }
            set { FontManager.Font = value; }
        }

        #endregion

        public SpDateTimeInput()
        {

        }

        /// <summary>Clears the date: the control then holds no value.</summary>
        public void ResetValue()
        {
            IsEmpty = true;
        }

        #region Scale

        /// <summary>
        /// The manager updates the font only after the base has scaled the bounds.
        /// </summary>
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

        /// <summary>
        /// This explicit implementation gives the manager direct access to base.Font and bypasses
        /// the public override above.
        /// </summary>
        Font IFontManager.Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }
    }
}
