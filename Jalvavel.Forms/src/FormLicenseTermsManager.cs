/*
 * Drives the terms-of-use dialog. It shows localized rich-text terms, keeps the OK button disabled
 * until the accept box is checked, and lets the user print the terms or toggle a send-to-cloud
 * option. The constructor chooses between an accept mode with OK and Cancel and a read-only mode
 * with Close and the cloud panel. The button handlers then map clicks and Escape to the form's
 * DialogResult. Trad loads the terms embedded in the assembly for the current language, and
 * HandleEvents and UnhandleEvents attach and detach the same handlers in pairs.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms
{
    public sealed class FormLicenseTermsManager : FormBaseDialogManager<FormLicenseTerms>
    {
        /// <summary>
        /// Fixed at construction; it decides which buttons show and where Escape and Close lead.
        /// </summary>
        bool _readOnly;

        /// <summary>
        /// Inverted reading: a checked box yields false and an unchecked box yields true, matching
        /// the inversion Initialize applies when it seeds the box from Param.Send2Cloud.
        /// </summary>
        public bool Send2Cloud => !Form.cbSendToCloud.Checked;

        public FormLicenseTermsManager(bool readOnly = false)
        {
            _readOnly = readOnly;

            // Read-only mode hides the accept panels and OK/Cancel and shows Close plus the cloud
            // panel; accept mode does the opposite.
            Form.pnlTop.Visible = !_readOnly;
            Form.pnlBottom.Visible = !_readOnly;
            Form.btnOk.Visible = !_readOnly;
            Form.btnCancel.Visible = !_readOnly;
            Form.btnClose.Visible = _readOnly;
            Form.pnlCloud.Visible = _readOnly;
        }

        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord("Terms of Use");
            // Loads the terms after base translation, so each translation pass also reloads the
            // terms for the current Variables.Langue.
            LoadLicenseText();
        }

        protected override void Initialize()
        {
            base.Initialize();

            // The dialog starts unaccepted, so OK stays disabled until CheckBoxChanged sees the
            // accept box checked.
            Form.chbAccept.Checked = false;
            Form.btnOk.Enabled = false;
            Form.chbDoNotAccept.Checked = true;

            // The value is stored inverted, so Send2Cloud reads back the same value Param held
            // unless the user toggles the box.
            Form.cbSendToCloud.Checked = !Param.Send2Cloud;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.chbAccept.CheckedChanged += CheckBoxChanged;
            Form.cbSendToCloud.CheckedChanged += CheckSendToCloudChanged;
            Form.KeyDown += FormKeyDown;
            Form.btnOk.Click += OkButtonClick;
            Form.btnCancel.Click += CancelButtonClick;
            Form.btnClose.Click += CloseButtonClick;
            Form.btnPrint.Click += PrintButtonClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Detaches exactly the handlers HandleEvents attached, one for one.
            Form.chbAccept.CheckedChanged -= CheckBoxChanged;
            Form.cbSendToCloud.CheckedChanged -= CheckSendToCloudChanged;
            Form.KeyDown -= FormKeyDown;
            Form.btnOk.Click -= OkButtonClick;
            Form.btnCancel.Click -= CancelButtonClick;
            Form.btnClose.Click -= CloseButtonClick;
            Form.btnPrint.Click -= PrintButtonClick;
        }

        private void FormKeyDown(object sender, KeyEventArgs e)
        {
            // Escape routes to whichever dismiss button the current mode shows: Cancel in accept
            // mode, Close in read-only mode.
            if (e.KeyData == Keys.Escape)
            {
                if (!_readOnly)
                    Form.btnCancel.RaiseClick();
                else
                    Form.btnClose.RaiseClick();
            }
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.OK;
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        private void CloseButtonClick(object sender, EventArgs e)
        {
            // Close sets Cancel only while Close is enabled and the dialog is read-only; once
            // CheckSendToCloudChanged disables it, clicks do nothing here.
            if (Form.btnClose.Enabled)
            {
                if (_readOnly)
                {
                    Form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void PrintButtonClick(object sender, EventArgs e)
        {
            if (Form.btnPrint.Enabled)
            {
                PrintLicenseText();
            }
        }

        private void CheckBoxChanged(object sender, EventArgs e)
        {
            // OK follows the accept box, so unchecking the box disables OK again.
            Form.btnOk.Enabled = Form.chbAccept.Checked;
        }

        private void CheckSendToCloudChanged(object sender, EventArgs e)
        {
            // Toggling the cloud option switches a read-only dialog to OK/Cancel with OK enabled
            // regardless of the accept box, so the changed choice can be confirmed with OK.
            Form.btnOk.Visible = true;
            Form.btnOk.Enabled = true;
            Form.btnCancel.Enabled = true;
            Form.btnCancel.Visible = true;
            Form.btnClose.Visible = false;
            Form.btnClose.Enabled = false;
        }

        private void PrintLicenseText()
        {
            Form.tbFile.PrintTerms(Traduction.TradWord("Terms of Use"));
        }

        private void LoadLicenseText()
        {
            try
            {
                var currentAssembly = GetType().Assembly;
                string start = String.Empty;
                // The US English setting loads one localized resource and every other language
                // loads the other; for US English the resource name ends in .1033.rtf.
                if (Variables.Langue == Langue.ANGLAIS_US)
                    start = "1033";
                else
                    start = "1036";
                var termsOfUse = string.Format("Jalvavel.Forms.Start.Licensing.WR84.LicenseTerms.LicenseLocalized.{0}.rtf", start);
                using (Stream stream = currentAssembly.GetManifestResourceStream(termsOfUse))
                using (StreamReader reader = new StreamReader(stream))
                {
                    Form.tbFile.Rtf = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // If the resource is missing or unreadable, the box is cleared and the exception
                // is shown instead of propagating.
                Form.tbFile.Text = String.Empty;
                ElnoRa.MessageBox.Show(ex);
            }
            // Places the caret at the very start with nothing selected, whether loading succeeded
            // or not.
            Form.tbFile.Select(0, 0);
        }
    }
}
