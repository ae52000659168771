/*
 * Gives a DotNetBar SuperTooltip the screen rectangle of a custom button drawn inside an
 * SPTextBox, so the tooltip can be placed against that button. Show and Hide requests are passed
 * on as the DisplayTooltip and HideTooltip events. The button and text box are fixed at
 * construction, and ComponentRectangle reads the button's current bounds each time it is called.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Drawing;

namespace ElnoRa
{
    [Description("Permet de placer correctement un « SuperToolTip » sur le customButton du control FileTextBox.")]
    public class FileTextBoxTooltipProvider : Component, ISuperTooltipInfoProvider
    {
        #region Attributes

        VisualItem buttonCustom;
        SPTextBox spTextBox;

        #endregion

        #region Events

        public event EventHandler DisplayTooltip;
        public event EventHandler HideTooltip;

        #endregion

        #region Constructor

        /// <summary>
        /// Both arguments are required; if either is null, ArgumentNullException is thrown without
        /// a parameter name.
        /// </summary>
        public FileTextBoxTooltipProvider(VisualItem buttonCustom, SPTextBox textBox)
        {
            if (buttonCustom == null || textBox == null)
            {
                throw new ArgumentNullException();
            }

            this.buttonCustom = buttonCustom;
            spTextBox = textBox;
        }

        #endregion

        #region Methods

        public void Show()
        {
            OnDisplayTooltip();
        }


        public void Hide()
        {
            OnHideTooltip();
        }


        public Rectangle ComponentRectangle
        {
            get
            {
                // RenderBounds is treated as relative to the text box's client area. Rectangle is
                // a value type, so moving rec leaves the button untouched, and only the location
                // is converted while the size stays as drawn.
                Rectangle rec = buttonCustom.RenderBounds;
                rec.Location = spTextBox.PointToScreen(rec.Location);
                return rec;
            }
        }


        /// <summary>
        /// With no handler attached, nothing is raised, so Show and Hide then do nothing.
        /// </summary>
        protected virtual void OnDisplayTooltip()
        {
            if (DisplayTooltip != null)
            {
                this.DisplayTooltip(this, new EventArgs());
            }
        }


        protected virtual void OnHideTooltip()
        {
            if (HideTooltip != null)
            {
                this.HideTooltip(this, new EventArgs());
            }
        }

        #endregion
    }
}
