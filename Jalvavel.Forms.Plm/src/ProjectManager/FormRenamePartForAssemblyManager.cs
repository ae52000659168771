/*
 * Manages a rename dialog that hands back the typed text as the chosen name, and allows OK only
 * while the name box holds at least one character. HandleEvents wires the two button clicks, form
 * key presses and text changes, and UnhandleEvents removes the same four handlers. Escape and
 * Enter go through the buttons' click events, so keyboard input passes the same enabled checks as
 * mouse clicks.
 */
using DevComponents.DotNetBar;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Base;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager {
    public sealed class FormRenamePartForAssemblyManager : FormBaseDialogNoBorderManager<FormRenamePartForAssembly> {
        public String SelectedPartName {
            get {
                return this.Form.tbName.Text;
            }
        }
        public FormRenamePartForAssemblyManager() {
            // OK stays disabled until the first text change, so no name can be confirmed before
            // the user types.
            this.Form.btnOk.Enabled = false;
        }
        protected override void HandleEvents() {
            base.HandleEvents();
            this.Form.btnOk.Click += OnOkClick;
            this.Form.btnCancel.Click += OnCancelClick;
            this.Form.KeyDown += OnFormKeyDown;
            this.Form.tbName.TextChanged += OnNameTextChanged;
        }
        protected override void UnhandleEvents() {
            this.Form.KeyDown -= OnFormKeyDown;
            base.UnhandleEvents();
            this.Form.btnCancel.Click -= OnCancelClick;
            this.Form.btnOk.Click -= OnOkClick;
            this.Form.tbName.TextChanged -= OnNameTextChanged;
        }
        private void OnFormKeyDown(Object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Escape) {
                this.Form.btnCancel.RaiseClick();
            } else if (e.KeyData == Keys.Enter) {
                this.Form.btnOk.RaiseClick();
            }
        }
        private void OnOkClick(Object sender, EventArgs e) {
            // Enter raises this click directly, so the enabled state is checked here to stop an
            // empty name from closing the dialog with OK.
            if (this.Form.btnOk.Enabled == true) {
                this.Form.DialogResult = DialogResult.OK;
            }
        }
        private void OnCancelClick(Object sender, EventArgs e) {
            if (this.Form.btnCancel.Enabled == true) {
                this.Form.DialogResult = DialogResult.Cancel;
            }
        }
        private void OnNameTextChanged(Object sender, EventArgs e) {
            this.Form.btnOk.Enabled = this.Form.tbName.Text.Length > 0;
        }
    }
}
