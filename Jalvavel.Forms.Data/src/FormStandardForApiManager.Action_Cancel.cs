/*
 * Implements the cancel, save, new, quit, next-input and print actions of a generic form manager,
 * along with the virtual hooks that subclasses override around them. Action_Cancel and Action_Save
 * act only when the form is enabled. They first call a Before hook whose CancelEventArgs can abort
 * the action. They then revert or save the view model in bsViewModel when it supports that, and
 * otherwise fall back to DoCancel or DoSave. Both work on the shared bindingSources list, the save
 * and cancel buttons and errorProviderForm. The enabled state of the cancel button is what
 * ForceUserToSave and Action_NextInputWithSave read to tell whether edits still remain. InitForm
 * returns the screen to access-key entry and undoes any read-only state.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Classe de base d'un manager de formulaire standard.
    /// </summary>
    public abstract partial class FormStandardForApiManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ManagedForm where T : FormStandardForApi
    {
        #region Actions

        /// <summary>
        /// Cette méthode est un ACTION.
        /// Annuler les modifications saisies, ferme l'écran s'il n'y a pas de modification à annuler.
        /// </summary>
        protected void Action_Cancel()
        {
            // When the form is disabled the whole cancel does nothing, including the hooks.
            if (this.Form.Enabled)
            {
                // Holds the focused control's original CausesValidation flag so the finally block
                // can restore it; it stays false when no control has focus, so nothing is restored
                // then.
                bool causesValidation = false;
                Control activeControl = null;

                // The focused control's CausesValidation is switched off only for the duration of
                // the cancel and put back in the finally block.
                if (this.Form.ActiveControl != null)
                {
                    // Désactiver son CausesValidation
                    activeControl = this.Form.ActiveControl;
                    if (activeControl is DBSearchTextBox)
                    {
                        causesValidation = ((DBSearchTextBox)activeControl).CausesValidation;
                        ((DBSearchTextBox)activeControl).CausesValidation = false;
                    }
                    else
                    {
                        causesValidation = activeControl.CausesValidation;
                        activeControl.CausesValidation = false;
                    }
                }

                try
                {
                    // The creation path is taken only while in creation mode and before any save;
                    // a creation that has already been saved is cancelled like an edit of an
                    // existing record.
                    if (this.CreationMode && !this.hasSaved)
                    {
                        // cancel create
                        var cancelEvent = new CancelEventArgs();
                        // A subclass can set Cancel to stop here; the return below is inside the
                        // try, so the finally block still restores CausesValidation.
                        BeforeCancelNew(cancelEvent);
                        if (!cancelEvent.Cancel)
                        {
                            // Reverts a revertable view model, or calls DoCancel for any other
                            // data source.
                            this.RevertViewModel();

                            this.Enable_BtnSave(false);
                            this.Enable_BtnCancel(false);
                            // With the search panel visible, FermetureSurAutreSaisie chooses
                            // between closing the screen and going back to key entry; without it
                            // the screen always closes. AfterCancelNew and the shared steps below
                            // still run after Action_Quit.
                            if (Form.pnlRecherche.Visible)
                            {
                                if (Form.FermetureSurAutreSaisie)
                                    this.Action_Quit();
                                else
                                    this.InitForm();
                            }
                            else
                                this.Action_Quit();

                            AfterCancelNew();
                        }
                        else
                            return;
                    }
                    else
                    {
                        // Editing path: the same abort rule applies through BeforeCancel.
                        var cancelEvent2 = new CancelEventArgs();
                        BeforeCancel(cancelEvent2);
                        if (!cancelEvent2.Cancel)
                        {
                            this.RevertViewModel();

                            // A null or empty bindingSources list is skipped; CancelEdit discards
                            // each source's pending edit on its current item.
                            if (this.bindingSources != null && this.bindingSources.Count > 0)
                                foreach (var bs in this.bindingSources)
                                    bs.CancelEdit();

                            this.AfterCancel();
                        }
                        else
                            return;
                    }

                    // Runs for both paths once the cancel has not been aborted.
                    if (this.Form != null)
                        this.LoadControlsWithDynamicEntities(Form.pnlPrincipal);

                    // The buttons are disabled again here so that the edit path also ends with
                    // both off.
                    this.Enable_BtnSave(false);
                    this.Enable_BtnCancel(false);

                    // After a cancel the screen returns to existing mode only when it is not in
                    // creation mode and deletionAllowed is set; a cancelled creation stays in creation mode.
                    this.SwitchToExistingMode(!this.CreationMode && this.deletionAllowed);

                    if (this.Form != null)
                        this.Form.errorProviderForm.ClearError();
                }
                finally
                {
                    // The flag is restored only when it was originally true; if it was false,
                    // leaving it false already matches the original value.
                    if (causesValidation)
                    {
                        if (activeControl != null)
                            if (activeControl is DBSearchTextBox)
                                ((DBSearchTextBox)activeControl).CausesValidation = true;
                            else
                                activeControl.CausesValidation = true;
                    }
                }
            }
        }

        /// <summary>
        /// Annule les modifications du modèle de vue s'il est réversible, sinon appelle DoCancel.
        /// </summary>
        private void RevertViewModel()
        {
            // A data source implementing IViewModelObjectRevertable reverts itself and DoCancel is
            // skipped; any other data source, including null, goes to DoCancel.
            if (Form.bsViewModel.DataSource != null && Form.bsViewModel.DataSource is IViewModelObjectRevertable)
            {
                (Form.bsViewModel.DataSource as IViewModelObjectRevertable).Revert();
                return;
            }

            this.DoCancel();
        }

        /// <summary>
        /// Appelée lors d'une annulation quand le modèle de vue ne peut pas être rétabli
        /// </summary>
        protected virtual void DoCancel()
        {

        }

        /// <summary>
        /// Appelée lors de l'annulation effective d'une modification
        /// </summary>
        protected virtual void AfterCancel()
        {
        }


        /// <summary>
        /// Appelée lors d'une annulation d'ouverture
        /// </summary>
        protected virtual void CancelOpenOpen()
        {

        }

        /// <summary>
        /// Appelée lors d'une annulation de création
        /// </summary>
        protected virtual void CancelOpenNew()
        {

        }

        /// <summary>
        /// Appelée avant la sauvegarde
        /// </summary>
        protected virtual void BeforeSave(CancelEventArgs e)
        {
        }

        /// <summary>
        /// Cette méthode est un ACTION.
        /// Validation de la création ou de la modification de l'objet(Commande, Facture, etc.)
        /// </summary>
        protected void Action_Save()
        {
            // Logged on every call, even when the form is disabled and nothing is saved.
            Log.WriteLog(LogEventType.DEBUG, "Action_Save", "", "");
            if (Form.Enabled)
            {
                // The save is ignored while the save button is disabled.
                if (this.Form.tsBtnSave.Enabled)
                {
                    // Validate checks the focused control; when it returns false the save stops
                    // without a message.
                    if (Form.Validate())
                    {
                        try
                        {
                            // Errors are cleared first so that HasError below reflects only this
                            // save attempt.
                            this.Form.errorProviderForm.ClearError();
                            CancelEventArgs isCanceled;
                            isCanceled = new CancelEventArgs();
                            this.BeforeSave(isCanceled);
                            if (!isCanceled.Cancel)
                            {
                                // The result of the mandatory-field check is read through
                                // errorProviderForm.HasError on the next line.
                                this.champObligatoire.Verify(false);

                                if (!this.Form.errorProviderForm.HasError)
                                {
                                    // With CloseOnValidate set, the screen closes at this point
                                    // and no save is performed.
                                    if (this.CloseOnValidate)
                                    {
                                        this.Action_Quit();
                                        return;
                                    }

                                    // variable locale
                                    bool saveOk = false;
                                    SaveResult saveResult = null;

                                    try
                                    {

                                        // saving stays true for the whole save and is reset in the
                                        // finally block, even if the save throws.
                                        this.saving = true;

                                        // supprimer le binding
                                        if (this.bindingSources != null && this.bindingSources.Count > 0)
                                            if (this.suspendBindingWhileSaving)
                                            {
                                                // Binding is suspended only when
                                                // suspendBindingWhileSaving is set and at least one
                                                // binding source exists.
                                                foreach (var bindingSource in this.bindingSources)
                                                    bindingSource.SuspendBinding();
                                            }

                                        if (Form.bsViewModel.DataSource != null && Form.bsViewModel.DataSource is IViewModelObjectSaveable)
                                        {
                                            IViewModelObjectSaveable ipoetmp = Form.bsViewModel.DataSource as IViewModelObjectSaveable;

                                            // A saveable view model saves itself using the
                                            // function from GetSaveFunction (null by default) and
                                            // fills saveResult; any other data source goes to
                                            // DoSave.
                                            saveOk = ipoetmp.Save(GetSaveFunction(), out saveResult);

                                        }
                                        else
                                            saveOk = this.DoSave();
                                    }
                                    catch (Exception ex1)
                                    {
                                        // An exception during the save is shown and counted as a
                                        // failed save; saveResult can then still be null.
                                        ElnoRa.MessageBox.Show(ex1);
                                        saveOk = false;
                                    }
                                    finally
                                    {
                                        // Runs even when the save threw: suspended sources are
                                        // resumed, and EndEdit is called on every source whether
                                        // or not it was suspended.
                                        if (this.bindingSources != null && this.bindingSources.Count > 0)
                                            foreach (var bindingSource in this.bindingSources)
                                            {
                                                if (bindingSource.IsBindingSuspended)
                                                    bindingSource.ResumeBinding();
                                                bindingSource.EndEdit();
                                            }
                                        this.saving = false;

                                    }
                                    // task stays null unless the save succeeded and
                                    // GetFinalSaveTask supplied one.
                                    Task<bool> task = null;

                                    // Task.Start throws InvalidOperationException on a task that
                                    // is already started, so GetFinalSaveTask must return an
                                    // unstarted task.
                                    if (saveOk)
                                    {
                                        // Cas ou on peut avoir un process External.
                                        task = GetFinalSaveTask();

                                        if (task != null)
                                        {
                                            this.Form.Cursor = Cursors.WaitCursor;
                                            // The continuation is registered before Start and
                                            // ignores the task's bool result; it passes the
                                            // earlier saveOk with true as the third argument.
                                            task.ContinueWith(lastTask => this.EndSave(saveOk, saveResult, true));
                                            task.Start();
                                        }
                                    }

                                    // Without a task (a failed save, or no final task), EndSave
                                    // runs synchronously with false as the third argument.
                                    if (task == null)
                                        this.EndSave(saveOk, saveResult, false);
                                }
                                else
                                    OnBeforeSaveError();
                            }
                            else
                                OnBeforeSaveCanceled();
                        }
                        catch (Exception ex)
                        {
                            ElnoRa.MessageBox.Show(ex);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Appelée si la validation des données est annulée
        /// </summary>
        protected virtual void OnBeforeSaveCanceled()
        {
        }



        /// <summary>
        /// Appelée si il y as des erreurs lors de la validation
        /// </summary>
        protected virtual void OnBeforeSaveError()
        {
        }

        /// <summary>
        /// Appelée après une validation avec erreur
        /// </summary>
        protected virtual void OnHasError()
        {
        }

        /// <summary>
        /// Returning null keeps the save synchronous, ending in EndSave directly.
        /// </summary>
        protected virtual Task<bool> GetFinalSaveTask()
        {
            return null;
        }

        /// <summary>
        /// The returned function is passed to IViewModelObjectSaveable.Save; the default passes
        /// null.
        /// </summary>
        protected virtual Func<SaveResult> GetSaveFunction()
        {
            return null;
        }

        /// <summary>
        /// Returning true makes a form with no saveable view model and no override count as saved.
        /// </summary>
        protected virtual bool DoSave()
        {
            return true;
        }

        protected virtual void AfterSave(SaveResult saveResult = null)
        {
        }

        /// <summary>
        /// Affiche un message à l'utilisateur pour sauvegarder / valider l'écran.
        /// </summary>
        protected void AskUserToSave()
        {
            // Saves only when the user answers OK; Cancel leaves the edits as they are.
            if (ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Voulez-vous valider les modifications?"), "", SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
                this.Action_Save();
        }

        /// <summary>
        /// Force l'utilisateur à sauvegarder et à valider l'écran.
        /// </summary>
        protected bool ForceUserToSave()
        {
            Log.WriteLog(LogEventType.INFO, "ForceUser_Info", "", "");
            // An enabled cancel button is read as edits still waiting to be saved or cancelled.
            if (this.Form.tsBtnCancel.Enabled)
            {
                Log.WriteLog(LogEventType.INFO, "ForceUser_Info_EnColéreParceQueCancelEstEnabled", "", "");

                if (ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Voulez-vous valider les modifications?"), "", SP_Message_Image.Question, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    Log.WriteLog(LogEventType.INFO, "ForceUser_Info_EnColéreParceQueCancelEstEnabled_Dismiss", "", "");
                    // Declining the prompt returns false at once, with no warning.
                    return false;
                }
                else
                {
                    Log.WriteLog(LogEventType.INFO, "ForceUser_Info_EnColéreParceQueCancelEstEnabled_Accept", "", "");
                    this.Action_Save();
                }
                // Checked again after the save: if the save failed or was aborted, the cancel
                // button is still enabled, so the warning is shown and the result below is false.
                if (this.Form.tsBtnCancel.Enabled)
                {
                    ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Vous devez enregistrer ou annuler vos modifications pour continuer"), "", SP_Message_Image.Warning, MessageBoxButtons.OK);
                }
            }
            else
                Log.WriteLog(LogEventType.INFO, "ForceUser_Info_LesysteméetgentilParceQueCancelestBienDisabled", "", "");

            // True when the cancel button is disabled, either from the start or after the save
            // disabled it.
            return !this.Form.tsBtnCancel.Enabled;
        }

        /// <summary>
        /// Cette méthode est un ACTION.
        /// Créer une nouvelle fenêtre dans l'écran en cours avec des valeurs par défaut pré-renseignées.
        /// </summary>
        protected void Action_New()
        {
            // Throws before the enabled check, so this applies even on a disabled form.
            if (!this.CreationMode)
                throw new ArgumentOutOfRangeException("La création n'est pas possible en mode ouverture.");

            if (this.Form.Enabled)
            {
                // With a single key, a non-empty key 0 is tabbed out of and the method returns; an
                // empty key 0 does nothing.
                if (!this.Form.ActiveKey2)
                {
                    if (this.Form.ecCle0.Text != string.Empty)
                    {
                        this.Form.ecCle0.SendTab();
                        return;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(Form.ecCle1.Text))
                {
                    // With two keys, a non-blank key 1 that has no selected entity has its input
                    // validated; a key 1 that already has an entity is left alone.
                    if (Form.ecCle1.SelectedEntity == null)
                        Form.ecCle1.ValidateInput();
                }
            }
        }


        /// <summary>
        /// Appelée après une initialisation des controles en mode 'NEW', 'OPEN', 'NEXT INPUR'
        /// </summary>
        protected virtual void AfterOpenAndNew()
        {
        }

        protected virtual void SetDataBindings()
        {
        }

        /// <summary>
        /// Cette méthode est un ACTION.
        /// Fermer l'écran en cours(la classe Form à l'intérieur)
        /// </summary>
        protected void Action_Quit()
        {
            // isClosing is set before validating and disposing.
            this.isClosing = true;
            // The main panel is validated only when it is visible; key-entry mode skips
            // validation.
            if (Form.pnlPrincipal.Visible)
                this.Form.Validate();
            Dispose();
        }

        /// <summary>
        /// Cette méthode est un ACTION.
        /// Valider l'écran et remettre a zero les différents champs se trouvant en saisie(champObligatoire)
        /// </summary>
        protected void Action_NextInputWithSave()
        {
            bool closeOnNextInput = false;

            if (Form.Enabled)
            {
                if (this.Form.Validate())
                {
                    // savingForNextInput flags the save as part of a next-input cycle; BeforeClose resets it.
                    this.savingForNextInput = true;

                    // Runs the full save, including all of its guards; the save may stop without
                    // saving.
                    Action_Save();
                    // hasSaved is reset so that the next entry is treated as a fresh creation by
                    // Action_Cancel.
                    this.hasSaved = false;
                    closeOnNextInput = this.Form.FermetureSurAutreSaisie;

                    // The form is reset only when there are no errors and the cancel button is
                    // disabled, meaning no edits remain.
                    if (!this.Form.errorProviderForm.HasError)
                        if (!this.Form.tsBtnCancel.Enabled)
                        {
                            InitForm();

                            if (closeOnNextInput)
                                this.Action_Quit();
                        }
                    // AfterNextInputWithSave runs whenever the screen is not set to close, even if
                    // the save failed.
                    if (!closeOnNextInput)
                        AfterNextInputWithSave();

                }
            }
        }

        /// <summary>
        /// Appelée aprés l'action 'NextInputWithSave'
        /// </summary>
        protected virtual void AfterNextInputWithSave()
        {
        }

        protected virtual void FormVisible()
        {
        }

        protected virtual void BeforeClose(CancelEventArgs e)
        {
            // Overrides must call the base method, or savingForNextInput stays set after a
            // next-input save.
            savingForNextInput = false;
        }

        protected void Action_Print()
        {
            if (this.Form.Enabled)
            {
                // Print is a hook that does nothing by default.
                Print();
            }
        }

        protected virtual void Print()
        {

        }

        /// <summary>
        /// Change les contrôles en mode création
        /// </summary>
        protected virtual void New(IViewModelObjectBase entity)
        {

        }

        /// <summary>
        /// Change les contrôles en mode création
        /// </summary>
        protected virtual void New(IViewModelObjectBase entity1, string newEntityName)
        {
        }

        protected virtual void Open(IViewModelObjectBase entity)
        {
        }

        protected virtual void Open(IViewModelObjectBase entity1, IViewModelObjectBase entity2)
        {
        }

        protected void InitForm()
        {
            // Hiding the main panel returns the screen to key entry.
            Form.pnlPrincipal.Visible = false;

            this.Dockable_NewInput(true);
            this.deleting = false;
            Enable_BtnCancel(false);
            Enable_BtnSave(false);
            Enable_BtnPrint(false);
            this.Dockable_BarCancel(false);
            this.Dockable_BarSave(false);
            // The New bar item follows creationAllowed, while cancel and save start disabled.
            this.Dockable_BarNew(this.creationAllowed);

            // Read-only state is undone here so the next entry starts editable, including the readOnlyManager
            // control and the lock icon.
            if (this.isReadOnly)
            {
                this.isReadOnly = false;
                this.SetControlsEditable(true);
                this.readOnlyManager.ReadOnly = false;
                this.Form.pbLock.Visible = false;
            }

            #region CleAccès

            // With two keys, when key 0 is visible but has no entity, both keys are cleared and
            // focus goes to key 0; otherwise key 0 is kept, only key 1 is cleared and it gets
            // focus. With a single key, both keys are always cleared.
            if (Form.ActiveKey2)
                if (Form.ecCle0.Visible && Form.ecCle0.SelectedEntity == null)
                {
                    Form.ecCle0.Clear();
                    Form.ecCle1.Clear();
                    Form.ecCle0.Focus();
                }
                else
                {
                    Form.ecCle1.Clear();
                    Form.ecCle1.Focus();
                }
            else
            {
                Form.ecCle0.Clear();
                Form.ecCle1.Clear();
                Form.ecCle0.Focus();
            }
            #endregion CleAccès

            // The message button follows the global IsMessagerieEnabled flag each time the form is
            // reset.
            this.Form.tsBtnMessage.Enabled = ValvoNia.Base.Variables.IsMessagerieEnabled;
        }

        #endregion
    }
}
