/*
 * Drives the sub-assembly rename dialog around a caller-supplied event-args object. Load binds
 * that object to the form's binding source, so the name box writes its ItemName property as the
 * user types, and shows its translated error message in the warning box. OK closes with
 * DialogResult.OK and the abort button with Abort. Escape and Return reach these through
 * RaiseClick only when the matching button is enabled. The edited name therefore lives in the args
 * object, not in the manager.
 */
using ValvoNia.Base;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Base;
using System;
using System.Windows.Forms;
namespace Jalvavel.Forms.Plm.ProjectManager {
    public sealed class FormRenameSubAssemblyElementManager : FormBaseDialogNoBorderManager<FormRenameSubAssemblyElement> {
        private RenameSubAssemblyElementEventArgs renameArgs;
        public FormRenameSubAssemblyElementManager(RenameSubAssemblyElementEventArgs args) {
            // Rejecting null here lets Load dereference renameArgs without further checks.
            if (args == null) {
                throw new ArgumentNullException();
            }
            this.renameArgs = args;
        }
        protected override void HandleEvents() {
            base.HandleEvents();
            this.Form.btnOk.Click += OnOkClick;
            this.Form.btnAbort.Click += OnAbortClick;
            this.Form.KeyDown += OnFormKeyDown;
        }
        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            this.Form.KeyDown -= OnFormKeyDown;
            this.Form.btnOk.Click -= OnOkClick;
            this.Form.btnAbort.Click -= OnAbortClick;
        }
        public override void Load() {
            base.Load();
            this.Form.bsRenameSubAssemblyElementEventArgs.DataSource = this.renameArgs;
            this.Form.warningBox.Text = Traduction.TradWord(this.renameArgs.ErrorMessage);
        }
        private void OnFormKeyDown(Object sender, KeyEventArgs e) {
            // KeyCode ignores modifier keys, so Shift+Return still confirms, unlike a KeyData
            // comparison.
            if (e.KeyCode == Keys.Escape) {
                if (this.Form.btnAbort.Enabled == true) {
                    this.Form.btnAbort.RaiseClick();
                }
            } else if (e.KeyCode == Keys.Return) {
                if (this.Form.btnOk.Enabled == true) {
                    this.Form.btnOk.RaiseClick();
                }
            }
        }
        private void OnOkClick(Object sender, EventArgs e) {
            this.Form.DialogResult = DialogResult.OK;
        }
        private void OnAbortClick(Object sender, EventArgs e) {
            this.Form.DialogResult = DialogResult.Abort;
        }
    }
}
