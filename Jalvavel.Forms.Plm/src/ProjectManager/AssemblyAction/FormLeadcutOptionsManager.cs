/*
 * Shows a dialog for editing the leadcut options stored on one company record. Load reads that
 * company's stored value, deserializes it and hands it to the form's options control. The OK,
 * Cancel and key handlers are attached in HandleEvents and detached in UnhandleEvents. The dialog
 * closes with OK only after both form and option validation pass, and Escape is routed through the
 * Cancel button.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin.Base.Company;
using ValvoNia.Cad.Robot;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction
{
    public sealed class FormLeadcutOptionsManager : FormBaseDialogManager<FormLeadcutOptions>
    {
        public LeadcutOptions LeadcutOptions
        {
            get { return leadcutOptions; }
            private set { leadcutOptions = value; }
        }

        private LeadcutOptions leadcutOptions;

        /// <summary>
        /// Id of the company whose stored options Load reads; stays -1 unless the constructor sets
        /// it.
        /// </summary>
        private int _cpyId = -1;

        public FormLeadcutOptionsManager(int cpyId)
        {
            _cpyId = cpyId;
        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(Form.Text);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Load data to the form
        /// </summary>
        public override void Load()
        {
            base.Load();

            Company_Table company = Company_Factory.GetById(_cpyId);
            // Takes the first row of the company lookup and converts its CPY_LEADCUTS_OPT value to
            // text before deserializing it.
            leadcutOptions = LeadcutOptions.Deserialize(company.GetFirst().CPY_LEADCUTS_OPT.ToString());

            Form.leadcutOptionControl.LeadcutOptions = leadcutOptions;
        }

        #region Events

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOk.Click += btnOk_Click;
            Form.btnCancel.Click += btnCancel_Click;
            Form.KeyDown += Form_KeyDown;

        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removes exactly the three subscriptions made in HandleEvents, keeping the two
            // methods paired.
            Form.btnOk.Click -= btnOk_Click;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.KeyDown -= Form_KeyDown;

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (Form.btnOk.Enabled)
            {
                // DialogResult is set only when the form and the options both validate; otherwise
                // it stays unset and the modal dialog remains open.
                if (Form.Validate())
                {
                    if (this.leadcutOptions.Validate())
                    {
                        Form.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Form.btnCancel.Enabled)
            {
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel button's click, so the Enabled check in
            // btnCancel_Click applies to the key too.
            if (e.KeyData == Keys.Escape)
            {
                Form.btnCancel.RaiseClick();
            }
        }
        #endregion Events
    }
}
