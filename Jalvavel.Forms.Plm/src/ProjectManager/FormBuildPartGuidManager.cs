/*
 * Drives the FormBuildPartGuid dialog: the constructor binds a new BuildPartGuidOptions to the
 * form so its checkboxes write straight into it, and Ok or Cancel decides what Options exposes
 * afterwards. Ok publishes that same edited instance and sets DialogResult.OK, while Cancel, also
 * reached with Escape, clears it and sets DialogResult.Cancel.
 */
using ValvoNia.Base;
using ValvoNia.UI;
using Jalvavel.Processes.Plm.BuildPartGuid;
using System;
using System.Windows.Forms;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public sealed class FormBuildPartGuidManager : FormBaseDialogManager<FormBuildPartGuid>
    {
        private BuildPartGuidOptions _options;
        /// <summary>
        /// Null until Ok is clicked and reset to null by Cancel, so callers read null for a
        /// cancelled dialog.
        /// </summary>
        private BuildPartGuidOptions _result;

        public BuildPartGuidOptions Options
        {
            get
            {
                return _result;                
            }            
        }

        public FormBuildPartGuidManager() {
            _options = new BuildPartGuidOptions();
            // The bindings use OnPropertyChanged, so each checkbox toggle updates _options at once
            // and Ok needs no explicit read-back from the controls.
            Form.bsOptions.DataSource = _options;
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.KeyDown += HandleKeyDown;
            this.Form.btnCancel.Click += BtnCancel_ClickButton;
            this.Form.btnOk.Click += BtnOk_ClickButton;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnOk.Click -= BtnOk_ClickButton;
            this.Form.btnCancel.Click -= BtnCancel_ClickButton;
            this.Form.KeyDown -= HandleKeyDown;
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode== Keys.Escape)
            {
                // Routes Escape through the Cancel handler so it logs and clears the result the
                // same way a click does.
                this.Form.btnCancel.RaiseClick();
            }
        }

        private void BtnOk_ClickButton(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            try
            {
                // Assigns the reference, so Options returns the very object the checkboxes edited.
                _result = _options;
                this.Form.DialogResult = DialogResult.OK;

            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void BtnCancel_ClickButton(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            try
            {
                _result = null;
                this.Form.DialogResult = DialogResult.Cancel;

            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

    }
}
