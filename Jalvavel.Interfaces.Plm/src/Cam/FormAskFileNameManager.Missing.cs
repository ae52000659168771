using System;
using System.Windows.Forms;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Cam
{
    /// <summary>
    /// The manager of the 3DCUT export's file-name screen (in no part; written from the export's GetManualStuff, which sets the
    /// proposed name, listens to CheckFileName and reads the chosen name back, and from 166's sibling manager). OK hands the
    /// typed name to the check and closes only when the check accepts it; cancel closes; Escape and Return press the buttons.
    /// </summary>
    public class FormAskFileNameManager : Jalvavel.Forms.FormManager<FormAskFileName>
    {
        public FormAskFileNameManager()
        {
        }

        /// <summary>The name in the box.</summary>
        public string SelectedFileName
        {
            get { return Form.tbFileName.Text; }
            set { Form.tbFileName.Text = value; }
        }

        public event CheckFileNameEventHandler CheckFileName;

        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnOk.Click += new EventHandler(this.BtnOkClick);
            this.Form.KeyDown += new KeyEventHandler(this.FormKeyDown);
            this.Form.btnCancel.Click += new EventHandler(this.BtnCancelClick);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnOk.Click -= new EventHandler(this.BtnOkClick);
            this.Form.KeyDown -= new KeyEventHandler(this.FormKeyDown);
            this.Form.btnCancel.Click -= new EventHandler(this.BtnCancelClick);
        }

        protected virtual void OnCheckFileName(CheckFileNameEventArgs e)
        {
            if (CheckFileName != null)
            {
                CheckFileName(this, e);
            }
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            CheckFileNameEventArgs args = new CheckFileNameEventArgs(Form.tbFileName.Text);
            OnCheckFileName(args);
            if (args.Valid)
                Form.DialogResult = DialogResult.OK;
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        private void FormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                Form.btnCancel.RaiseClick();
            else if (e.KeyData == Keys.Return)
                Form.btnOk.RaiseClick();
        }
    }
}
