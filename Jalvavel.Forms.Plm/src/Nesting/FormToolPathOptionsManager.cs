/*
 * Runs the tool-path options dialog: the constructor loads the given ToolPathOptions into the
 * form's options control, HandleEvents and UnhandleEvents attach and detach the same three
 * handlers, and Trad translates the caption after the base translation. OK saves through the
 * options control and sets DialogResult only once saving has returned; any exception is shown in a
 * message box and DialogResult is left unset. Escape is routed through the cancel button's click,
 * so keyboard and mouse cancels are logged and handled the same way.
 */
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa.ToolPath.File;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting {
    public sealed class FormToolPathOptionsManager : FormBaseDialogManager<FormToolPathOptions> {
        public FormToolPathOptionsManager(ToolPathOptions options) {
            Form.toolPathOptionsControl.LoadFromOptions(options);
        }

        protected override void HandleEvents() {
            base.HandleEvents();
            Form.KeyDown += Form_KeyDown;
            Form.btnCancel.Click += BtnCancel_Click;
            Form.btnOk.Click += BtnOk_Click;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            Form.KeyDown -= Form_KeyDown;
            Form.btnOk.Click -= BtnOk_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
        }

        protected override void Trad() {
            base.Trad();
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.Escape) {
               // Raising the button's click reuses BtnCancel_Click, so the cancel is logged
               // exactly as a mouse click would be.
               Form.btnCancel.RaiseClick();
            }
        }

        private void BtnOk_Click(object sender, EventArgs e) {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnOk);
            try {
                Form.toolPathOptionsControl.SaveOptions(false);
                // Reached only if SaveOptions did not throw, so a failed save never reports OK.
                Form.DialogResult = DialogResult.OK;
            }
            catch(Exception exp) {
                ElnoRa.MessageBox.Show(exp);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e) {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnCancel);
            try {
                Form.DialogResult = DialogResult.Cancel;
            }
            catch(Exception exp) {
                ElnoRa.MessageBox.Show(exp);
            }
        }
    }
}
