/*
 * Drives FormArchivableReport from three constructor values: a message, an error text and whether
 * archiving is allowed. Load copies them into the controls and picks the button state and icon.
 * The OK and Abort buttons, and the Enter and Escape keys, only set the dialog result.
 */
using System;
using System.Windows.Forms;

using ValvoNia.Base;
using NormeLin;
using NormeLin.Base;
using ElnoRa;
using ElnoRa.Data;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public sealed class FormArchivableReportManager : FormBaseDialogManager<FormArchivableReport>
    {
        private string msgErrors = "";
        private string message = "";
        /// <summary>
        /// Controls both the Enabled and Visible state of the OK button. It also decides the icon.
        /// </summary>
        bool _ArchiveAvalaible = false;
        public FormArchivableReportManager(string message, string errors, bool canArchive) : base()
        {
            _ArchiveAvalaible = canArchive;
            this.message = message;
            this.msgErrors = errors;
        }

        public override void Load()
        {
            base.Load();
            Form.btnOk.Enabled = _ArchiveAvalaible;
            Form.labelX1.Text = this.message;
            Form.textBoxX1.SelectionStart = 0;
            Form.textBoxX1.Text = this.msgErrors;
            Form.textBoxX1.SelectionLength = 0;
            Form.btnOk.Visible = _ArchiveAvalaible;
            // Takes image 2 when archiving is not allowed. Otherwise it takes image 1 if there is
            // error text and image 0 if there is none. For example, canArchive true with errors
            // "x" gives image 1.
            Form.pictureBox1.Image = _ArchiveAvalaible ? (this.msgErrors.Length > 0 ? Form.iconImageList.Images[1] : Form.iconImageList.Images[0]) : Form.iconImageList.Images[2];
            Form.Text = Traduction.TradWord("Résultats de l'archivage");
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnAbort.Click += new EventHandler(_AbortEvent);
            Form.btnOk.Click += new EventHandler(_OkEvent);
            Form.KeyDown += new KeyEventHandler(_KeyDown);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing a newly created delegate still detaches the handler, because delegates with
            // the same target and method compare equal.
            Form.btnAbort.Click -= new EventHandler(_AbortEvent);
            Form.btnOk.Click -= new EventHandler(_OkEvent);
            Form.KeyDown -= new KeyEventHandler(_KeyDown);
        }

        void _AbortEvent(object sender, EventArgs e)
        {
            // Setting DialogResult closes a dialog shown modally, and the caller reads this value.
            Form.DialogResult = DialogResult.Cancel;
        }

        void _OkEvent(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.OK;
        }

        void _KeyDown(object sender, KeyEventArgs e)
        {
            // Escape always aborts. Enter clicks OK only when it is both visible and enabled, so
            // Enter does nothing when archiving is not allowed.
            if (e.KeyData == Keys.Escape)
                Form.btnAbort.RaiseClick();
            else if (e.KeyData == Keys.Enter)
                if (Form.btnOk.Visible && Form.btnOk.Enabled)
                    Form.btnOk.RaiseClick();
        }
    }
}
