/*
 * Drives the password dialog: it checks that both entries match and meet the format, and turns a
 * valid password into the CustomArgs string. Enter and Escape go through the same click paths as
 * OK and Cancel. The custom button on the password box toggles masking on both boxes and updates
 * its symbol. CustomArgs stays null unless OK succeeds.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using ValvoNia.Base;

namespace Jalvavel.Forms.Data {
    public sealed class FormServiceCustomInstallManager : FormBaseDialogManager<FormServiceCustomInstall> {
        #region Propriétés
        /// <summary>
        /// Set only on a successful OK, to "pass " followed by the password.
        /// </summary>
        private string customArgs;
        public string CustomArgs {
            get { return customArgs; }
            private set { customArgs = value; }
        }
        #endregion Propriétes
        #region Constructeur
        public FormServiceCustomInstallManager() {
            // Sets the initial button symbol to match the masked state the designer gives the
            // password box.
            ChangePasswordVisibility();
        }
        #endregion Constructeur
        #region méthodes protégées
        protected override void Trad() {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }
        #region Handle/Unhandle
        protected override void HandleEvents() {
            base.HandleEvents();
            Form.btnOk.Click += new System.EventHandler(btnOk_Click);
            Form.tbPassword.ButtonCustomClick += new EventHandler(tbPassword_ButtonCustomClick);
            Form.KeyDown += new KeyEventHandler(qsProcessForm_KeyDown);
            Form.btnCancel.Click += new System.EventHandler(btnCancel_Click);
        }
        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            Form.btnCancel.Click -= new System.EventHandler(btnCancel_Click);
            Form.KeyDown -= new KeyEventHandler(qsProcessForm_KeyDown);
            Form.tbPassword.ButtonCustomClick -= new EventHandler(tbPassword_ButtonCustomClick);
            Form.btnOk.Click -= new System.EventHandler(btnOk_Click);
        }
        #endregion Handle/Unhandle
        #endregion
        #region Privées

        #region Evennements
        void qsProcessForm_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // RaiseClick sends Enter through btnOk_Click, so the keyboard path gets the same
                // validation as a mouse click.
                Form.btnOk.RaiseClick();
            } else if (e.KeyCode == Keys.Escape) {
                Form.btnCancel.RaiseClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e) {
            if (Form.Validate()) {
                // Format attendu : au moins 8 caractères, au moins 1 chiffre et au moins un caractère spécial
                string strRegex = @"^(?=.{8,})(?=.*[0-9])(?=.*[$*&@#])";
                // Both checks must hold; a mismatch or a bad format shows the same error and
                // leaves the dialog open with no result set.
                if (Form.tbPassword.Text == Form.tbConfirmPassword.Text &&
                    Regex.IsMatch(Form.tbPassword.Text, strRegex)) {
                    // Setting DialogResult closes the modal form only after this handler returns,
                    // so CustomArgs is still assigned before the caller resumes.
                    Form.DialogResult = System.Windows.Forms.DialogResult.OK;
                    CustomArgs = "pass " + Form.tbPassword.Text;
                } else {
                    MessageBox.Show(
                        Traduction.TradWord("Erreur dans le mot de passe ou dans le format"), 
                        Traduction.TradWord("Erreur"), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error
                        );
                }
            }
        }
        private void btnCancel_Click(object sender, EventArgs e) {
            Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        void tbPassword_ButtonCustomClick(object sender, EventArgs e) {
            // The confirmation box copies the new state rather than toggling on its own, so the
            // two boxes cannot drift out of step.
            Form.tbPassword.UseSystemPasswordChar = !Form.tbPassword.UseSystemPasswordChar;
            Form.tbConfirmPassword.UseSystemPasswordChar = Form.tbPassword.UseSystemPasswordChar;
            ChangePasswordVisibility();
        }
        #endregion evennements
        private void ChangePasswordVisibility() {
            // Chooses the button symbol from the current masking state; it must run after every
            // change to UseSystemPasswordChar to stay in step.
            Form.tbPassword.ButtonCustom.Symbol = Form.tbPassword.UseSystemPasswordChar ? "" : "";
        }
        #endregion
    }

}
