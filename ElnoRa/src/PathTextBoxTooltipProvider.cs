using System;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace ElnoRa
{
    /// <summary>
    /// Permet de placer correctement un « SuperToolTip » sur le customButton du control PathTextBox.
    /// </summary>
    [System.ComponentModel.Description("Permet de placer correctement un « SuperToolTip » sur le customButton du control PathTextBox.")]
    public class PathTextBoxTooltipProvider : System.ComponentModel.Component, DevComponents.DotNetBar.ISuperTooltipInfoProvider
    {
        #region Local Variables

        /// <summary>
        /// Représente le control.
        /// </summary>
        private DevComponents.Editors.VisualItem in_visualItem;

        /// <summary>
        /// Représente le control.
        /// </summary>
        private TextBoxDropDown in_textBox;

        #endregion

        #region Events

        /// <summary>
        ///  Occurs when tooltip should be displayed for the object.
        /// </summary>
        public event EventHandler DisplayTooltip;

        /// <summary>
        /// Occurs when tooltip should be hidden.
        /// </summary>
        public event EventHandler HideTooltip;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PathTextBoxTooltipProvider"/> class.
        /// </summary>
        public PathTextBoxTooltipProvider(DevComponents.Editors.VisualItem buttonCustom, TextBoxDropDown textBox)
        {
            // Both parts are needed to place the tooltip, so the provider refuses to exist without
            // either.
            if (buttonCustom == null || textBox == null)
                throw new ArgumentNullException();

            in_visualItem = buttonCustom;
            in_textBox = textBox;
        }

        #endregion

        #region Public Member Functions

        /// <summary>
        /// Raises DisplayTooltip so the listener shows the tooltip at ComponentRectangle.
        /// </summary>
        public void Show()
        {
            OnDisplayTooltip();
        }

        public void Hide()
        {
            OnHideTooltip();
        }

        /// <summary>
        /// Screen area of the button, used to position the tooltip over it.
        /// </summary>
        public Rectangle ComponentRectangle
        {
            get
            {
                // RenderBounds is relative to the text box, so only its location is moved to
                // screen coordinates; the size is kept.
                var rect = in_visualItem.RenderBounds;
                rect.Location = in_textBox.PointToScreen(rect.Location);
                return rect;
            }
        }

        #endregion
        #region Protected Member Functions

        /// <summary>
        /// Raises the DisplayTooltip event.
        /// </summary>
        protected virtual void OnDisplayTooltip()
        {
            // With no subscriber nothing happens; a handler removed between the check and the call
            // on another thread could still fail.
            if (DisplayTooltip != null)
                DisplayTooltip(this, new EventArgs());
        }

        /// <summary>
        /// Raises the HideTooltip event.
        /// </summary>
        protected virtual void OnHideTooltip()
        {
            if (HideTooltip != null)
                HideTooltip(this, new EventArgs());
        }

        #endregion
    }
}
