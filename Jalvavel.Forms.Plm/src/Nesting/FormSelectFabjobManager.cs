/*
 * Drives the fabjob selection dialog. The constructor sets the search box query and sets OK's
 * initial state. When the search box reports a LibelleCleInt change, OK is enabled only if the key
 * converts to something other than -1. OK stores that key and closes with DialogResult.OK, while
 * Cancel or Escape closes with Cancel; callers read SelectedMefId afterwards.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed class FormSelectFabjobManager : FormBaseDialogManager<FormSelectFabjob>
    {
        #region Propriétés

        /// <summary>
        /// Stays -1 until OK is clicked, then holds the search box key taken at that moment.
        /// </summary>
        public int SelectedMefId => this.selectedMefId;

        #endregion

        #region Constructeurs

        public FormSelectFabjobManager(String query)
        {
            this.Form.dbstbFabJob.Requete = query;
            // Called once here because the button state otherwise changes only on a LibelleCleInt
            // notification, so OK would keep its designer state until the first pick.
            this.UpdateOkButton();
        }

        #endregion

        #region Méthodes

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.KeyDown += this.Form_KeyDown;
            ((BaseItem)this.Form.btnOk).Click += this.btnOk_Click;
            ((BaseItem)this.Form.btnCancel).Click += this.btnCancel_Click;
            this.Form.dbstbFabJob.PropertyChanged += this.dbstbFabJob_PropertyChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.KeyDown -= this.Form_KeyDown;
            ((BaseItem)this.Form.btnOk).Click -= this.btnOk_Click;
            ((BaseItem)this.Form.btnCancel).Click -= this.btnCancel_Click;
            this.Form.dbstbFabJob.PropertyChanged -= this.dbstbFabJob_PropertyChanged;
        }

        protected override void Trad()
        {
            base.Trad();

            this.Form.Text = ValvoNia.Base.Traduction.TradWord(this.Form.Text);

        }
               
        private void Form_KeyDown(Object sender, KeyEventArgs e)
        {
            // Escape is routed through the Cancel button's click so the same logging and
            // DialogResult path runs.
            if (e.KeyCode == Keys.Escape)
            {
                ((BaseItem)this.Form.btnCancel).RaiseClick();
            }
        }

        private void btnOk_Click(Object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnOk);
            try
            {
                // -1 is the fallback passed to the conversion; if anything throws, DialogResult is
                // not set, so the dialog stays open and the error is shown.
                this.selectedMefId = this.Form.dbstbFabJob.ValeurCleInt.ToInt32(-1);
                this.Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void btnCancel_Click(Object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCancel);
            try
            {
                this.Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void dbstbFabJob_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Only this notification triggers a recheck; other property changes on the search box
            // are ignored.
            if (e.PropertyName == "LibelleCleInt")
            {
                this.UpdateOkButton();
            }
        }

        private void UpdateOkButton()
        {
            ((BaseItem)this.Form.btnOk).Enabled = this.Form.dbstbFabJob.ValeurCleInt.ToInt32(-1) != -1;
        }

        #endregion


        int selectedMefId = -1;
    }
}
