using DevComponents.DotNetBar;

using ElnoRa;
using ElnoRa.Data;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Users;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link.Exceptions;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Api.BackendApi;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    public abstract partial class FormStandardForApiManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ManagedForm where T : FormStandardForApi
    {
        #region Methods

        /// <summary>
        /// Interagit avec l'utilisateur après que les données ont été enregistrées.
        /// </summary>
        /// <param name="hasSaved">
        /// <see langword="true"/> si une sauvegarde ou une suppression a eu lieu. <see langword="false"/> dans tous les autres cas.
        /// </param>
        private void AfterSave(bool hasSaved, SaveResult saveResult = null, bool isAutomaticSave = false)
        {
            // The flag is recorded before the early return, so a save that did nothing still
            // overwrites the value from an earlier save.
            this.hasSaved = hasSaved;

            // The caption is restored on every call, including when nothing was saved, so the
            // button never keeps a caption set while saving.
            this.InvokeMethod(() => this.Form.tsBtnSave.Text = ValvoNia.Base.Traduction.TradWord("Enregistrer"));

            if (!hasSaved)
            {
                return;
            }

            this.InvokeMethod(() =>
            {
                this.EnableSaveButtons();
                this.ApplyEnabledItemPanels();
            });

            // Runs the same two calls a second time on the UI thread.
            this.InvokeMethod(
                () =>
                {
                    this.EnableSaveButtons();
                    this.ApplyEnabledItemPanels();
                });

            // The user-facing follow-up is skipped for automatic saves; LastAction below is still
            // updated in both cases.
            if (!isAutomaticSave)
            {
                this.AfterSave(saveResult);
            }

            // CreationMode is read after the save, so it must still describe the record as it was
            // before saving to tell Add from Update.
            if (this.CreationMode)
            {
                this.LastAction = FormStandardAction.Add;
            }
            else
            {
                this.LastAction = FormStandardAction.Update;
            }
        }

        /// <summary>
        /// Recense les binding sources utilisées par les contrôles du formulaire.
        /// </summary>
        private void BindBtnAccess()
        {
            // The list is built only once and reused for the life of the manager; controls added
            // to the form later are not scanned.
            if (this.bindingSources == null)
            {
                // The view model binding source always comes first in the list.
                this.bindingSources = new List<BindingSource>() { this.Form.bsViewModel };

                foreach (Control ctrl in this.Form.Controls)
                {
                    // Only the first binding of each control is checked, so a control bound to two
                    // different sources contributes only the first.
                    if (ctrl.DataBindings.Count > 0 && ctrl.DataBindings[0].DataSource is BindingSource bs)
                    {
                        this.BindBtnAccess(bs);
                    }

                    // Nested controls are scanned recursively whether or not the parent had a
                    // binding source.
                    this.BindBtnAccess(ctrl);
                }
            }
        }

        private void BindBtnAccess(Control control)
        {
            foreach (Control ctrl in control.Controls)
            {
                if (ctrl.DataBindings.Count > 0 && ctrl.DataBindings[0].DataSource is BindingSource bs)
                {
                    this.BindBtnAccess(bs);
                }

                this.BindBtnAccess(ctrl);
            }
        }

        /// <summary>
        /// Adds the source only if the same instance is not already listed, so a source shared by
        /// several controls appears once.
        /// </summary>
        private void BindBtnAccess(BindingSource bs)
        {
            bool createBSNotFound = true;

            foreach (BindingSource userControlBindingSource in this.bindingSources)
            {
                if (userControlBindingSource == bs)
                {
                    createBSNotFound = false;

                    break;
                }
            }

            if (createBSNotFound)
            {
                this.bindingSources.Add(bs);
            }
        }

        protected virtual IEnumerable<IViewModelObjectBase> OnEcCle0EntitiesListRequired()
        {
            return null;
        }        

        private void EcCle0EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            // When the key manages companies, the only choice offered is the current company,
            // whatever the override returns.
            if (this.Form.ecCle0.ManageCompany)
            {
                e.Entities = CompanyViewModelList.ToViewModelObjectList(new List<CompanyDto>{
                    new CompanyDto
                    {
                        Id = CurrentCompany.ID,
                        Name = CurrentCompany.Name.ToTrim()
                    }
                }, false);
            }
            else
            {
                e.Entities = this.OnEcCle0EntitiesListRequired();
            }

            
        }

        protected virtual IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            return null;
        }

        private void EcCle1EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            e.Entities = this.OnEcCle1EntitiesListRequired();
        }

        private void EcCle1_Leave(object sender, EventArgs e)
        {
            // Leaving the second key with any non-blank text triggers AddItem_Click; blank or
            // whitespace text does nothing.
            if (!string.IsNullOrWhiteSpace(this.Form.ecCle1.Text))
            {
                this.AddItem_Click();
            }
        }


        /// <summary>
        /// <para>Retourne l'utilisateur actuel s'il est déjà en mémoire.</para>
        /// <para>Sinon, il est obtenu depuis la base de données.</para>
        /// </summary>
        /// <returns>Objet <see cref="Users_Row"/> représentant l'utilisateur actuel</returns>
        private Users_Row GetCurrentUser()
        {
            // The user row is loaded once and cached; later changes to the user record are not
            // seen by this manager.
            if (this.currentUserRow == null)
            {
                this.currentUserRow = Users_Factory.GetById(CurrentUser.ID).GetFirst();
            }

            return this.currentUserRow;
        }

        protected override string GetUserPassword()
        {
            string password = null;

            Users_Row userRow = this.GetCurrentUser();

            if (userRow != null)
            {
                // A user with a non-blank domain account authenticates with the custom key derived
                // from the row; otherwise the stored password is used. Returns null when the user
                // row cannot be found.
                if (!string.IsNullOrWhiteSpace(this.currentUserRow.USR_AD.ToStringValue()))
                {
                    password = userRow.GetADCustomKey();
                }
                else
                {
                    password = userRow.USR_PWD.ToStringValue();
                }
            }

            return password;
        }

        protected override string GetUserDomain()
        {
            Users_Row userRow = this.GetCurrentUser();

            // No domain is returned when the current user cannot be loaded.
            if (userRow == null)
            {
                return null;
            }

            return userRow.USR_AD.ToStringValue();
        }

        protected override IBackendApiCallerBaseInfo GetNewBackendApiCallerBaseInfo()
        {
            return new BackendApiCallerBaseInfo(this.PlmContext, ContributorRole.User);
        }

        /// <summary>
        /// Rend les bouton Save et Cancel disponibles pour une action de sauvegarde
        /// </summary>
        protected void EnableSaveButtons()
        {
            // While suspended, neither EnableSaveButtons nor DisableSaveButtons changes any
            // button, so a state requested during suspension is lost rather than queued.
            if (this.suspendEnableSaveButtons)
            {
                return;
            }

            this.InvokeMethod(
                () =>
                {
                    this.Enable_BtnSave(!this.deleting);

                    // The cancel button, when it is visible, is offered whether saving is enabled
                    // or disabled.
                    if (this.Form.tsBtnCancel.Visible)
                    {
                        this.Enable_BtnCancel(true);
                    }
                });
        }

        /// <summary>
        /// Rend les bouton Save et Cancel indisponibles pour une action de sauvegarde
        /// </summary>
        protected void DisableSaveButtons()
        {
            if (this.suspendEnableSaveButtons)
            {
                return;
            }

            this.InvokeMethod(
                () =>
                {
                    this.Enable_BtnSave(false);

                    if (this.Form.tsBtnCancel.Visible)
                    {
                        this.Enable_BtnCancel(true);
                    }
                });
        }

        /// <summary>
        /// Le panel de boutons de la ribbonTool est actif ou non.
        /// </summary>
        protected bool RibbonToolPanelEnable
        {
            get
            {
                return this.ribbonToolPanelEnabled;
            }

            set
            {
                // The item panels are re-applied only on an actual change, so setting the same
                // value again has no effect.
                if (this.ribbonToolPanelEnabled != value)
                {
                    this.ribbonToolPanelEnabled = value;

                    this.ApplyEnabledItemPanels();
                }
            }
        }

        #region Action methods

        /// <summary>
        /// Demande une confirmation pour suppression d'un enregistrement puis procède à la supression si l'utilisateur répond oui.
        /// </summary>
        /// <param name="paramMessage">Un message supplémentaire (facultatif)</param>
        protected void Action_Delete(string paramMessage = null)
        {
            if (!this.Form.Enabled)
            {
                return;
            }

            // An override of GetDeletedData that returns null falls back to the default data; the
            // default itself can still be null when the search panel is showing, and the message
            // then carries no record details.
            DeletedData deletedData = this.GetDeletedData();

            if (deletedData == null)
            {
                deletedData = this.GetDefaultDeletedData();
            }

            string message = string.Format(
                "{0}{1}",
                ValvoNia.Base.Traduction.TradWord("Confirmez-vous la suppression "),
                "SELF".If(deletedData != null));

            if (paramMessage != null)
            {
                message += string.Format(
                    " {0}",
                    paramMessage);
            }

            if (deletedData != null)
            {
                // The record details are appended only when DataName has visible characters; a
                // blank or whitespace-only name leaves the message as the bare question.
                if (!string.IsNullOrEmpty(deletedData.DataName) &&
                    !string.IsNullOrWhiteSpace(deletedData.DataName))
                {
                    // With no second label the single-key layout is used. That format string has
                    // one placeholder, so the DataName is shown and the Label argument is not
                    // used.
                    if (string.IsNullOrEmpty(deletedData.Label2) &&
                        string.IsNullOrWhiteSpace(deletedData.Label2))
                    {
                        message += string.Format(
                            "?\r\n\"\r\n{1}\r\n\"",
                            deletedData.Label,
                            deletedData.DataName);
                    }
                    else
                    {
                        // With a second label both keys are listed, each label followed by its
                        // quoted value on its own line.
                        message += string.Format(
                            " ?\r\n{0}: \"\r\n{1}\r\n\"",
                            deletedData.Label,
                            deletedData.DataName);

                        message += string.Format(
                            "\r\n    {0}: \"\r\n        {1}\r\n    \"\r\n",
                            deletedData.Label2,
                            deletedData.DataName2);
                    }
                }
            }

            if (ElnoRa.MessageBox.Show(message, ValvoNia.Base.Traduction.TradWord("Demande de confirmation"), SP_Message_Image.Question, MessageBoxButtons.OKCancel, true) == DialogResult.OK)
            {
                try
                {
                    // While this flag is set, EnableSaveButtons keeps the save button disabled, so
                    // nothing that runs inside DoDelete can switch it back on.
                    this.deleting = true;

                    // DoDelete signals a refused deletion by setting Cancel; the form then stays
                    // open and the buttons keep their state.
                    CancelEventArgs e = new CancelEventArgs(false);

                    this.DoDelete(e);

                    if (!e.Cancel)
                    {
                        this.Enable_BtnCancel(false);

                        this.Enable_BtnSave(false);

                        // LastAction must be set before Action_Quit so that whatever runs on quit
                        // sees this as a deletion.
                        this.LastAction = FormStandardAction.Delete;

                        this.Action_Quit();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in DoDelete or in the quit sequence is shown to the user and the
                    // edits are rolled back through Action_Cancel instead of propagating.
                    ElnoRa.MessageBox.Show(ex);

                    this.Action_Cancel();
                }
                finally
                {
                    // Reset in finally so that a failed or cancelled deletion does not leave the
                    // save button locked disabled.
                    this.deleting = false;
                }
            }
        }

        #endregion

        #region Evénements

        /// <summary>
        /// Traite les événements de click sur le bouton New.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'événement</param>
        /// <param name="e">Arguments d'événements</param>
        private void ButtonNew_Click(object sender, EventArgs e)
        {
            this.Action_New();
        }

        /// <summary>
        /// Traite les événements de click sur le bouton Save.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'événement</param>
        /// <param name="e">Arguments d'événements</param>
        private void ButtonSave_Click(object sender, EventArgs e)
        {
            this.Action_Save();
        }

        /// <summary>
        /// Traite les événements de click sur le bouton Cancel.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'événement</param>
        /// <param name="e">Arguments d'événements</param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Action_Cancel();
        }


        /// <summary>
        /// Traite les événements de click sur le bouton Delete.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'événement</param>
        /// <param name="e">Arguments d'événements</param>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            this.Action_Delete();
        }

        /// <summary>
        /// Traite les événements de click sur le bouton NextInputWithSave.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'événement</param>
        /// <param name="e">Arguments d'événements</param>
        private void ButtonNextInpuWithSave_Click(object sender, EventArgs e)
        {
            this.Action_NextInputWithSave();
        }

        /// <summary>
        /// Traite les événements de click sur le bouton Quit.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'événement</param>
        /// <param name="e">Arguments d'événements</param>
        private void ButtonQuit_Click(object sender, EventArgs e)
        {
            this.Action_Quit();
        }

        /// <summary>
        /// Traite les événements de click sur le bouton d'ouverture de l'aide en ligne.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'événement</param>
        /// <param name="e">Arguments d'événements</param>
        private void Help_File_Click(object sender, EventArgs e)
        {
            if (this.Form.helpFileManager.HasHelpId)
            {
                try
                {
                    this.Form.helpFileManager.OpenHelpFile();
                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
            }
        }

        /// <summary>
        /// Gère le traitement des differents états du formulaire quand il est désactivé.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'événement.</param>
        /// <param name="e">Données qui sont propres à l'événement.</param>
        private void Form_EnabledChanged(object sender, EventArgs e)
        {
            // Nothing happens in either case: the early return skips an empty block.
            if (!this.Form.Enabled)
            {
                return;
            }
        }

        /// <summary>
        /// Gère le traitement des differents états du formulaire quand son panel d'enregistrement est désactivé.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'événement.</param>
        /// <param name="e">Données qui sont propres à l'événement.</param>
        private void Form_SaveButtonEnabledChanged(object sender, EventArgs e)
        {
            this.OnSaveButtonEnabledChanged();
        }

        private void ButtonPrint_Click(object sender, EventArgs e)
        {
            this.Action_Print();
        }

        #endregion Evénements
        #endregion

        protected virtual void BeforeOpenAndNew()
        {
        }

        protected virtual void BeforeCancel(CancelEventArgs e)
        {
        }
        protected virtual void BeforeCancelNew(CancelEventArgs e)
        {
        }
        protected virtual void AfterCancelNew()
        {
        }
        /// <summary>
        /// Gets data that allow to delete current rows.
        /// </summary>
        /// <returns>The common <see cref="DeletedData"/> when the search panel status is <see cref="PnlRechercheStatus.None"/>, or <see langword="null"/> otherwise.</returns>
        protected DeletedData GetDefaultDeletedData()
        {
            ValvoNia.Base.Enums.PnlRechercheStatus pnlRechercheStatus = this.Form.SearchPanelVisible;

            // Default deletion data exists only when no search panel is showing; in any other
            // state null is returned.
            if (pnlRechercheStatus == ValvoNia.Base.Enums.PnlRechercheStatus.Masque)
            {
                // The second key is included only when it is active; otherwise its label and value
                // are left null, which gives the single-key confirmation message.
                if (this.bGetActiveKey2())
                {
                    return new DeletedData(this.Form.LabelKey1, this.Form.ecCle0.Text, this.Form.LabelKey2, this.Form.ecCle1.Text);
                }
                else
                {
                    return new DeletedData(this.Form.LabelKey1, this.Form.ecCle0.Text, null, null);
                }
            }

            return null;
        }

        /// <summary>
        /// Performs the deletion requested by <see cref="Action_Delete"/>.
        /// </summary>
        /// <param name="e">Arguments d'événements ; <see cref="CancelEventArgs.Cancel"/> à <see langword="true"/> annule la suite de la suppression.</param>
        protected virtual void DoDelete(CancelEventArgs e)
        {
        }

        /// <summary>
        /// Gets row data that allow to delete those row.
        /// </summary>
        /// <returns><see cref="GetDefaultDeletedData"/> by default.</returns>
        protected virtual DeletedData GetDeletedData()
        {
            return this.GetDefaultDeletedData();
        }
    }
}
