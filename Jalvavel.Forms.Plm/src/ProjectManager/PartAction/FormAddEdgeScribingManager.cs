/*
 * Wraps the edge-scribing dialog around one EdgeScribingOptions object that the caller gets back
 * through Options. The constructor hands that object to the form's binding source, so the
 * checkboxes and the length box write into it as soon as each value changes. Every PropertyChanged
 * from the options reruns Validate, which decides whether the Save button is enabled. Save and
 * Cancel only set the dialog result, and Escape is routed through the Cancel button.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.UI;
using Jalvavel.Processes.Plm.PartAction.Actions.EdgeScribing;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public sealed class FormAddEdgeScribingManager : FormBaseDialogManager<FormAddEdgeScribing>
    {
        private EdgeScribingOptions mOptions;
        public EdgeScribingOptions Options
        {
            get { return this.mOptions; }
        }

        /// <summary>
        /// A null argument gets a fresh default instance. Otherwise the caller's own object is
        /// edited in place, so edits already pushed by the bindings stay in it after Cancel.
        /// </summary>
        public FormAddEdgeScribingManager(EdgeScribingOptions options)
        {
            if (options == null)
            {
                this.mOptions = new EdgeScribingOptions();
            }
            else
            {
                this.mOptions = options;
            }
            this.mOptions.PropertyChanged += new PropertyChangedEventHandler(this.mOptions_PropertyChanged);
            this.Form.bsEdgeScribingOptions.DataSource = this.mOptions;
            // Sets the initial Save state, since no PropertyChanged fires for the starting values.
            this.UpdateButtons();
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.Form.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Form.KeyDown += new KeyEventHandler(this.FormAddEdgeScribing_KeyDown);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing a freshly built delegate works because delegates compare equal by target
            // and method.
            this.Form.btnOk.Click -= new EventHandler(this.btnOk_Click);
            this.Form.btnCancel.Click -= new EventHandler(this.btnCancel_Click);
            this.Form.KeyDown -= new KeyEventHandler(this.FormAddEdgeScribing_KeyDown);
        }
        public override void Dispose()
        {
            // The null check makes a second Dispose skip the unsubscription.
            if (this.mOptions != null)
            {
                this.mOptions.PropertyChanged -= new PropertyChangedEventHandler(this.mOptions_PropertyChanged);
                this.mOptions = null;
            }
            base.Dispose();
        }

        private void UpdateButtons()
        {
            this.Form.btnOk.Enabled = this.mOptions.Validate();
        }

        private void mOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.UpdateButtons();
        }

        private void FormAddEdgeScribing_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Going through the Cancel button keeps its click logging and dialog result in one
                // place.
                this.Form.btnCancel.RaiseClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnOk);
            try
            {
                // On a modal dialog, setting DialogResult closes the form.
                this.Form.DialogResult = DialogResult.OK;
            }
            catch (Exception excep)
            {
                ElnoRa.MessageBox.Show(excep);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCancel);
            try
            {
                this.Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception excep)
            {
                ElnoRa.MessageBox.Show(excep);
            }
        }
    }
}
