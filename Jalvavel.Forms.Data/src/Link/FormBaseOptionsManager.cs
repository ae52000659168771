/*
 * Manages an options dialog of type T: the constructor wraps the form's principal panel in a
 * read-only manager, Load applies the read-only flag, and the hooked OK, Cancel and Escape
 * handlers end the dialog by setting its DialogResult. Read-only mode disables the OK button,
 * which stops OnOk from accepting.
 */
#region

using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Properties;
using Jalvavel.Processes.Api.Model;

#endregion

namespace Jalvavel.Forms.Data.Link
{
    public class FormBaseOptionsManager<T> : FormBaseDialogManager<T>, SOLVEVANReadOnly where T : FormBaseOptions
    {
        private readonly ControlReadOnlyManager _readOnlyManager;
        private readonly bool _readonly;

        public FormBaseOptionsManager(bool isReadOnly)
        {
            _readOnlyManager = new ControlReadOnlyManager(Form.PnlPrincipal);
            _readonly = isReadOnly;
        }

        private void OnCancel(object d, System.EventArgs e)
        {
            // The Cancel button's handler does nothing while that button is disabled, but Escape
            // in OnKeyDown cancels regardless.
            if (Form.btnCancel.Enabled) Cancel();
        }

        private void OnOk(object d, System.EventArgs e)
        {
            // Validation runs first, even when OK is disabled; Accept is reached only when both
            // checks pass.
            if (Form.Validate())
            {
                if (Form.btnOk.Enabled)
                {
                    Accept();
                }
            }
        }

        private void OnKeyDown(object d, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape) Cancel();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += OnOk;
            Form.KeyDown += OnKeyDown;
            Form.btnCancel.Click += OnCancel;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.KeyDown -= OnKeyDown;
            Form.btnOk.Click -= OnOk;
            Form.btnCancel.Click -= OnCancel;
        }

        protected override void Trad()
        {
            Form.Text = Traduction.TradWord(Form.Text);
            base.Trad();
        }

        /// <summary>
        /// Setting DialogResult on a modal WinForms form closes it; being virtual, subclasses can
        /// extend this.
        /// </summary>
        protected virtual void Accept()
        {
            Form.DialogResult = DialogResult.OK;
        }

        protected virtual void Cancel()
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        public override void Load()
        {
            base.Load();
            // Runs after base.Load, so the constructor's flag is applied to the loaded form.
            SetReadOnly(_readonly);
        }
        public void SetReadOnly(bool value)
        {
            _readOnlyManager.ReadOnly = value;
            Form.btnOk.Enabled = !value;
        }
    }
} // end of namespace
