/*
 * A dialog that shows a failed SAP action and its error message and lets the user choose Retry,
 * Abort or a manual override. The constructor fills the text boxes and shows or hides the
 * result-override row. HandleEvents wires the buttons, and UnhandleEvents removes those same
 * handlers. Each button sets the form's DialogResult and closes the form. After an Ignore (manual
 * override) close, the caller can read ResultOverride, which holds the text the user typed.
 */
using System;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public sealed class FormSapErrorArbitrationManager : FormBaseDialogManager<FormSapErrorArbitration>
    {
        #region Fields
        /// <summary>
        /// Set once in the constructor from needResult. When true, the manual override is refused
        /// until the override box holds non-blank text.
        /// </summary>
        private bool manualOverrideNeedsResult;
        /// <summary>
        /// Starts as an empty string and changes only on a successful manual override, so after
        /// Retry or Abort it is still empty.
        /// </summary>
        private string resultOverride;
        #endregion

        #region Properties
        public string ResultOverride
        {
            get { return this.resultOverride; }
        }
        #endregion

        #region Constructors
        public FormSapErrorArbitrationManager(string operationHRSum, string sapErrorMessage, bool needResult)
        {
            this.resultOverride = string.Empty;
            this.Form.tbCurrentAction.Text = operationHRSum;
            this.Form.tbError.Text = sapErrorMessage;
            manualOverrideNeedsResult = needResult;
            if (manualOverrideNeedsResult)
            {
                // The override label and box are shown only when a result is needed, and the form
                // is made taller to fit them. Otherwise the form is shorter and both controls are
                // hidden and disabled.
                this.Form.Size = new System.Drawing.Size(this.Form.Size.Width, 385);
                this.Form.lblResultOverride.Visible = true;
                this.Form.tbResultOverride.Visible = true;
                this.Form.lblResultOverride.Enabled = true;
                this.Form.tbResultOverride.Enabled = true;
            }
            else
            {
                this.Form.Size = new System.Drawing.Size(this.Form.Size.Width, 330);
                this.Form.lblResultOverride.Visible = false;
                this.Form.tbResultOverride.Visible = false;
                this.Form.lblResultOverride.Enabled = false;
                this.Form.tbResultOverride.Enabled = false;
            }
        }
        #endregion

        #region Private methods

        private void TbResultOverrideTextChanged(object sender, System.EventArgs e)
        {
            // Typing clears the red highlight that BtnManualOverrideClick puts on an empty
            // override box.
            this.Form.highlighter.SetHighlightColor(this.Form.tbResultOverride, DevComponents.DotNetBar.Validator.eHighlightColor.None);
        }

        private void BtnManualOverrideClick(object sender, System.EventArgs e)
        {
            // A blank or whitespace-only override is rejected only when a result is needed.
            // Without one, whatever the hidden box holds is taken as the result.
            if(manualOverrideNeedsResult == true)
            {
                if(string.IsNullOrWhiteSpace(this.Form.tbResultOverride.Text) == true)
                {
                    this.Form.highlighter.SetHighlightColor(this.Form.tbResultOverride, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                    // Returning early leaves the dialog open, so the user can fill the box and try
                    // again.
                    return;
                }
            }
            this.resultOverride = this.Form.tbResultOverride.Text;
            // Ignore is the result that tells the caller a manual override was chosen rather than
            // a retry.
            this.Form.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.Form.Close();
        }

        private void BtnRetryClick(object sender, System.EventArgs e)
        {
            this.Form.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.Form.Close();
        }

        private void BtnCancelClick(object sender, System.EventArgs e)
        {
            // The Cancel button reports Abort, not DialogResult.Cancel.
            this.Form.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.Form.Close();
        }
        #endregion

        #region Methods
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            this.Form.tbResultOverride.TextChanged += new System.EventHandler(this.TbResultOverrideTextChanged);
            this.Form.btnRetry.Click += new System.EventHandler(this.BtnRetryClick);
            this.Form.btnManualOverride.Click += new System.EventHandler(this.BtnManualOverrideClick);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing with a new delegate works because delegates compare equal when their target
            // and method match.
            this.Form.btnCancel.Click -= new System.EventHandler(this.BtnCancelClick);
            this.Form.btnManualOverride.Click -= new System.EventHandler(this.BtnManualOverrideClick);
            this.Form.tbResultOverride.TextChanged -= new System.EventHandler(this.TbResultOverrideTextChanged);
            this.Form.btnRetry.Click -= new System.EventHandler(this.BtnRetryClick);
        }
        #endregion
    }
}
