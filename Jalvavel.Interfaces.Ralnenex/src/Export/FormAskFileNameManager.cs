using System;
using System.Windows.Forms;
using Jalvavel.Forms;
using ValvoNia.Base;
using NormeLin.Plm;
using DevComponents.DotNetBar;
using NormeLin;
using ValvoNia.Cad;
using Jalvavel.Interfaces.Ralnenex.Models;
using Jalvavel.Interfaces.Ralnenex.Export;

namespace Jalvavel.Interfaces.Ralnenex.Export
{
    /// <summary>
    /// Manager class for the "FormAskFileName" form
    /// </summary>
    public class FormAskFileNameManager : Jalvavel.Forms.FormManager<FormAskFileName>
    {
        public FormAskFileNameManager()
        { 
        }
        /// <summary>
        /// Saved file name
        /// </summary>
        public string SelectedFileName { 
          get 
          { 
              // Reads the text box directly, so after OK this includes any added extension.
              return Form.tbFileName.Text; 
          }
          set
          {
              Form.tbFileName.Text = value;
          }
        }
        /// <summary>
        /// Traducts all key words in form. These are within { and }
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }


        #region Handle and Unhandle events
        /// <summary>
        /// Handle all the local events
        /// </summary>
        protected override void HandleEvents()
        {
            //HandleEvents of the principal
            base.HandleEvents();
            //Tiene que hacerse cuando todos los controles ya se han creado
            this.Form.btnOk.Click += new EventHandler(this.BtnOkClick);
            this.Form.KeyDown += new KeyEventHandler(this.FormKeyDown);
            this.Form.btnCancel.Click += new EventHandler(this.BtnCancelClick);
        }
        /// <summary>
        /// Ubandles local events
        /// </summary>
        protected override void UnhandleEvents()
        {
            //UnHandleEvents of the principal
            base.UnhandleEvents();
            //Tiene que hacerse cuando todos los controles ya se han creado
            this.Form.btnOk.Click -= new EventHandler(this.BtnOkClick);
            // A new delegate still removes the handler, because delegates compare equal by target
            // and method.
            this.Form.KeyDown -= new KeyEventHandler(this.FormKeyDown);
            this.Form.btnCancel.Click -= new EventHandler(this.BtnCancelClick);
        }

        //
        // Declare the event.
        public event CheckFileNameEventHandler CheckFileName;

        // A protected method that we can use for raising the event.
        // N.B. The "virtual" keyword is not required in this context
        // but allows implementing classes to define their own handlers.
        protected virtual void OnCheckFileName(CheckFileNameEventArgs e)
        {
            if (CheckFileName != null)
            {
                //
                // Invokes the delegates.
                //
               CheckFileName(this, e);
            }
        }
        private void BtnOkClick(Object sender, EventArgs e)
        {
            if (Form.Validate())
            {
                if (Form.btnOk.Enabled)
                {
                    // The check trims and ignores case, so "report" becomes "report.BLM" while "
                    // a.blm " is kept as typed, spaces included.
                    if (!Form.tbFileName.Text.Trim().ToUpper().EndsWith(".BLM"))
                        Form.tbFileName.Text = Form.tbFileName.Text.Trim()+".BLM";

                    // Handlers see the name with the extension already added.
                    CheckFileNameEventArgs args = new CheckFileNameEventArgs(Form.tbFileName.Text);
                    OnCheckFileName(args);
                    // Valid starts false, so with no handler attached OK never closes the dialog.
                    if (args.Valid)
                        Form.DialogResult = DialogResult.OK;

                }
            }
        }
        private void BtnCancelClick(Object sender, EventArgs e)
        {
            // Cancel closes the dialog only when validation also succeeds.
            if (Form.Validate())
            {
                if (Form.btnCancel.Enabled)
                {
                    Form.DialogResult = DialogResult.Cancel;
                }
            }
        }
        private void FormKeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Keys go through the button clicks so the same checks apply; KeyData includes
            // modifiers, so Shift+Return matches neither branch.
            if (e.KeyData == Keys.Escape)
                Form.btnCancel.RaiseClick();
            else if (e.KeyData == Keys.Return)
                Form.btnOk.RaiseClick();
        }
        #endregion
    }
}
