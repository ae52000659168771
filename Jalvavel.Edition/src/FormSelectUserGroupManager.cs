/*
 * Drives a dialog for picking one user group. The constructor feeds the search box a query built
 * from the company id and the excluded ids, and keeps OK disabled until a group is found. Both a
 * key selection and a change of ValeurCleInt in the search box look the id up through
 * UserGroup_Factory, store the row in UserGroupRow and enable OK only when a row exists. OK closes
 * the dialog with DialogResult.OK, while Cancel or Escape close it with DialogResult.Cancel.
 * HandleEvents and UnhandleEvents attach and detach the same five handlers.
 */
using System;
using ValvoNia.Base.Extensions;
using NormeLin.Base.UserGroup;
using Jalvavel.Forms;
using System.Windows.Forms;
using System.Linq;
using ElnoRa;
using ValvoNia.UI;
using ElnoRa.Data;
using System.Collections.Generic;
namespace Jalvavel.Edition
{
    /// <summary>
    /// FormSelectUserGroup gère le choix du groupe d'utilisateurs
    /// </summary>
    public sealed class FormSelectUserGroupManager : FormBaseDialogManager<FormSelectUserGroup>
    {
        /// <summary>
        /// Groupe d'utilisateurs sélectionné
        /// </summary>
        public UserGroup_Row UserGroupRow { get; private set; }

        /// <summary>
        /// Id taken from the last key selection; only DstbUserGroup_KeySelected writes it.
        /// </summary>
        private int _userGroupId;

        private int _cpyId = -1;
        /// <summary>
        /// Les users sont filtres pour la copmpagnie identifiée par cpyId
        /// </summary>
        /// <param name="cpyId"></param>
        public FormSelectUserGroupManager(int cpyId, List<int> excluds)
        {
            _cpyId = cpyId;
            // The list offered in the search box depends on the company id and the excluded ids,
            // so both must be known when the manager is built.
            this.form.dstbUserGroup.Command = UserGroup_Factory.GetAllUserGroupForCurentUser(_cpyId,excluds);
            this.form.btnOk.Enabled = false;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.btnOk.Click += btnOk_Click;
            this.form.KeyDown += AssignerInformationNaissanceAFormulaireForm_KeyDown;
            this.form.dstbUserGroup.PropertyChanged += dstbUserGroup_PropertyChanged;
            this.form.btnCancel.Click += btnCancel_Click;
            this.form.dstbUserGroup.KeySelected += DstbUserGroup_KeySelected;
        }

        public void DstbUserGroup_KeySelected(object sender, KeySelectedEventArgs e)
        {
            _userGroupId = e.ValeurRetourCle.ToInt32(0);
            // FirstOrDefault leaves UserGroupRow null when no row matches the id, and that null is
            // what disables OK below.
            this.UserGroupRow = UserGroup_Factory.GetById(_userGroupId, null).FirstOrDefault();
            if (this.UserGroupRow == null)
            {
                this.form.btnOk.Enabled = false;
            }
            else
            {
                this.form.btnOk.Enabled = true;
            }
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Each handler attached in HandleEvents is removed here, so the form does not keep
            // calling this manager after the events are unhandled.
            this.form.btnCancel.Click -= btnCancel_Click;
            this.form.btnOk.Click -= btnOk_Click;
            this.form.KeyDown -= AssignerInformationNaissanceAFormulaireForm_KeyDown;
            this.form.dstbUserGroup.KeySelected -= DstbUserGroup_KeySelected;
            this.form.dstbUserGroup.PropertyChanged -= dstbUserGroup_PropertyChanged;
        }
        private void dstbUserGroup_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only ValeurCleInt changes matter; the same lookup as in the key selection keeps
            // UserGroupRow and the OK button in step with the value in the box.
            if (e.PropertyName == "ValeurCleInt")
            {
                this.UserGroupRow = UserGroup_Factory.GetById(this.form.dstbUserGroup.ValeurCleInt.ToInt32(0), null).FirstOrDefault();
                if (this.UserGroupRow == null)
                {
                    this.form.btnOk.Enabled = false;
                }
                else
                {
                    this.form.btnOk.Enabled = true;
                }
            }
        }

        protected override void Trad()
        {
            base.Trad();
            // The key "SelectUserGroup" is set first and then replaced by its translation.
            Form.Text = "SelectUserGroup";
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
        }

        /// <summary>
        /// Sous réserve que l'utilisateur saisisse un usergroup
        /// Bouton permettant de valider l'usergroup séléctionné
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.form.btnOk);
            // OK closes the dialog only when a row is resolved; otherwise it just disables itself.
            if (this.UserGroupRow != null)
            {
                try
                {
                    // Setting DialogResult closes the dialog; an exception here is shown in a
                    // message box instead of being passed on.
                    this.Form.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
            else
            {
                this.form.btnOk.Enabled = false;
            }
        }

        /// <summary>
        /// Bouton permettant d'annuler et ne pas stocker un usergroup.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.form.btnCancel);
            try
            {
                this.Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Appui sur la touche Echap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssignerInformationNaissanceAFormulaireForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel button's click, so it logs and closes the dialog
            // exactly as a click on Cancel would.
            if (e.KeyCode == Keys.Escape)
                this.form.btnCancel.RaiseClick();
        }
    }
}
