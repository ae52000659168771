/*
 * Runs a dialog for editing one company's auto-mark options. Load reads the company's options and,
 * when some are found, shows them in the options control. OK sets DialogResult.OK only after the
 * form and the control's options both validate. Cancel and the Escape key close the dialog with
 * DialogResult.Cancel. HandleEvents wires the three handlers, and UnhandleEvents removes the same
 * three.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    using ValvoNia.Base;
    using Jalvavel.Processes.Plm.PartAction.Actions;
    using System;
    using System.Windows.Forms;

    public sealed class FormAutoMarkOptionsManager : FormBaseDialogManager<FormAutoMarkOptions>
    {
        private AutoMarkOptions options;
        /// <summary>
        /// Returns the instance read in Load. It is null before Load and null when the company has
        /// none.
        /// </summary>
        public AutoMarkOptions AutoMarkOptions
        {
            get
            {
                return options;
            }
        }

        private int cpyId = -1;
        public FormAutoMarkOptionsManager(int cpyId)
        {
            this.cpyId = cpyId;
        }

        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }

        public override void Load()
        {
            base.Load();
            options = AutoMarkOptions.LoadFromCompany(cpyId);
            // When nothing is found, the control keeps whatever options it already had.
            if (options != null)
                Form.autoMarkOptionsControl1.AutoMarkOptions = options;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += Ok_Click;
            Form.btnCancel.Click += Cancel_Click;
            Form.KeyDown += Form_KeyDown;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnOk.Click -= Ok_Click;
            Form.KeyDown -= Form_KeyDown;
            Form.btnCancel.Click -= Cancel_Click;
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            // Any failing check leaves DialogResult unset, so the dialog stays open.
            if (Form.btnOk.Enabled)
            {
                if (Form.Validate())
                {
                    if (Form.autoMarkOptionsControl1.AutoMarkOptions.Validate())
                    {
                        Form.DialogResult = DialogResult.OK;
                    }
                }
            }
        }
        private void Cancel_Click(object sender, EventArgs e)
        {
            if (Form.btnCancel.Enabled)
                Form.DialogResult = DialogResult.Cancel;
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the cancel button's click, so its Enabled check also blocks
            // Escape.
            if (e.KeyData == Keys.Escape)
                Form.btnCancel.RaiseClick();
        }
    }
}
