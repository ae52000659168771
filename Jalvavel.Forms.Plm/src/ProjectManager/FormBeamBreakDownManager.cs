/*
 * Runs a modal OK/Cancel dialog that edits a SubAssemblyOptions object through data binding. The
 * constructor builds the options and binds them to the form. HandleEvents and UnhandleEvents
 * attach and detach the button and key handlers as a pair. Options returns the same bound
 * instance, so edits made in the form's controls can be read from it.
 */
using System;
using ElnoRa;
using Jalvavel.Forms;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using NormeLin.Plm.PartView;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using ValvoNia.Base;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public sealed class FormBeamBreakDownManager : FormBaseDialogManager<FormBeamBreakDown>
    {
        private SubAssemblyOptions mSubAssemblyOptions;
        public SubAssemblyOptions Options => this.mSubAssemblyOptions;

        public FormBeamBreakDownManager()
        {
            // The options start from the values for SubAssemblyTool.NONE and stay the same
            // instance for the life of the manager.
            this.mSubAssemblyOptions = SubAssemblyOptions.FromParam(SubAssemblyTool.NONE);
            // Bound controls write straight into mSubAssemblyOptions, so OK needs no copy step.
            this.Form.bsSubAssemblyOptions.DataSource = (object)this.mSubAssemblyOptions;
            this.Form.tbmWeldingThickness.SP_Unite = Param.Unite;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.Form.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Form.KeyDown += new KeyEventHandler(this.FormBeamBreakDown_KeyDown);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removal uses new delegates, which works because C# delegates are equal when their
            // target and method match.
            this.Form.btnOk.Click -= new EventHandler(this.btnOk_Click);
            this.Form.KeyDown -= new KeyEventHandler(this.FormBeamBreakDown_KeyDown);
            this.Form.btnCancel.Click -= new EventHandler(this.btnCancel_Click);
        }
        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        private void FormBeamBreakDown_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
                return;
            // Escape goes through the Cancel button, so it gets the same logging and Cancel result
            // as a click.
            this.Form.btnCancel.RaiseClick();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnOk);
            try
            {
                // Setting DialogResult on a form shown modally closes it. An exception is shown in
                // a message box instead of being passed to the caller.
                this.Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnCancel);
            try
            {
                this.Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
    }
}
