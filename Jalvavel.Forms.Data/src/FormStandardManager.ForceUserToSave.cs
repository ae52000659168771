/*
 * Handles the save and state actions of a record form: prompting for a save, committing edits,
 * saving, resetting for the next entry, read-only and lock display, and clearing docked bars.
 * Action_Save is the core path: it validates, lets BeforeSave cancel, checks mandatory fields,
 * then saves either directly through SpDatabase or by starting the bgwfSave worker, and finally
 * clears undo history, may take a record lock, and disables Save and Cancel. ForceUserToSave and
 * Action_nextInputWithSave treat a still-enabled Cancel button as the sign that changes remain
 * unsaved. The next-input actions drop the lock reference and call InitForm, which resets the
 * buttons, lock state, read-only state and key fields.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Lock;
using Jalvavel.Forms;
using TeldaRia;
using ZalneBex;
using MessageBoxSp = ElnoRa.MessageBox;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Classe de gestion d'une UserControlStandard (fiche)
    /// </summary>
    public partial class FormStandardManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ManagedForm where T : FormStandard
    {

        #region Actions sur les formulaires

        #region Action Sauvegarde

        /// <summary>
        /// Force à l'utilisateur à sauvegarder les informations.
        /// </summary>
        /// <returns>True is success</returns>
        protected bool ForceUserToSave()
        {
            Log.WriteLog(LogEventType.THREAD_Form_Save, "ForceUserToSave");
            // Cancel is enabled only while there are pending changes, so when it is disabled there
            // is nothing to save and the method falls through to return true.
            if (Form.tsBtnCancel.Enabled)
            {
                Log.WriteLog(LogEventType.THREAD_Form_Save, "ActionCancel.Enabled");
                switch (MessageBoxSp.Show(Traduction.TradWord("IDS_FORM_SAVE_MANDATORY"), "", SP_Message_Image.Warning, MessageBoxButtons.OKCancel))
                {
                    case DialogResult.OK:
                        Log.WriteLog(LogEventType.THREAD_Form_Save, "Click OK");
                        // Action_Save disables Cancel only when it gets through validation and
                        // mandatory-field checks, so the Cancel state after this call tells
                        // whether the save went through.
                        Action_Save();
                        // On regarde si la sauvegarde n'a pas posé de problème
                        if (Form.tsBtnCancel.Enabled)
                        {
                            MessageBoxSp.Show(Traduction.TradWord("IDS_FORM_OPEN"), "", SP_Message_Image.Error, MessageBoxButtons.OK);
                        }
                        // Example: if a mandatory field is empty, Action_Save returns early,
                        // Cancel stays enabled, the error box above is shown and false is
                        // returned; after a successful save Cancel is off and true is returned.
                        return !Form.tsBtnCancel.Enabled;
                    // Any answer other than OK, including closing the box, leaves the changes in
                    // place and reports failure to the caller.
                    default:
                        Log.WriteLog(LogEventType.THREAD_Form_Save, "Click Cancel");
                        return false;
                }
            }
            Log.WriteLog(LogEventType.THREAD_Form_Save, "OK-----------------");

            return true;
        }
        #endregion Action Sauvegarde

        /// <summary>
        /// Vérifie que la ligne en cours a bien été modifié
        /// </summary>
        protected void ModificationRow()
        {
            // Pending edits in every binding source are pushed to their data first, resuming
            // suspended sources so EndEdit can commit them; without this, the change check below
            // would not see the value being typed.
            threading.InvokeMethod(delegate
            {
                if (_bindingSources != null)
                    foreach (BindingSource bindingSource in _bindingSources)
                    {
                        if (bindingSource.IsBindingSuspended)
                            bindingSource.ResumeBinding();
                        bindingSource.EndEdit();
                    }
            });
            threading.InvokeMethod(
                delegate
                {
                    // The Save button is only ever switched on here, never off, so a row that
                    // reverts to its stored value keeps Save enabled until a save or reset.
                    if (SpDatabase.Has_RowChanged() == true)
                    {
                        Enable_BtnSave(true);
                    }
                });
        }

        /// <summary>
        /// Met le form dans l'état en création
        /// </summary>
        protected void SetEnCreation()
        {
            bEnCreation = true;
        }

        /// <summary>
        /// Permet de changer la chaine état de l'application
        /// </summary>
        protected void SetStateString(string StateString)
        {
            // The event fires only on a real change, so setting the same state text twice raises
            // it once.
            if (StateString != _stateString)
            {
                _stateString = StateString;
                OnStateStringChanged(_stateString);
            }
        }

        /// <summary>
        /// Permetde modifier l'état du Usercontrol de standbye à remplissage
        /// </summary>
        protected void ReportLoadingProgress(int percentProgress, object userState)
        {
            // Progress is forwarded only while threaded loading is enabled and the loading worker
            // is running; otherwise the call is silently dropped.
            if (threadLoadingEnabled)
            {
                if (Form.bgwfLoad.IsBusy) Form.bgwfLoad.ReportProgress(percentProgress, userState);
            }
        }

        /// <summary>
        /// Runs the delegate through the shared threading helper, which the other methods here also
        /// use to reach the form's controls.
        /// </summary>
        protected void InvokeMethod(MethodInvoker methodInvoker)
        {
            threading.InvokeMethod(methodInvoker);
        }

        /// <summary>
        /// Permet de générer le readonly en fonction de la sécurité
        /// A surchrger pour les sécurités intermédiaires
        /// </summary>
        /// <param name="canDelete">Retourne True si la touche suppression est autorisée dans le contrôle en cours</param>
        protected virtual bool GetReadOnlyState(ref bool canDelete)
        {
            // The form is read-only when the lock blocks writing or when modification is not
            // allowed; this base version never changes canDelete, leaving that to overrides.
            return ((_verrou == Verrou.BloqueEnEcriture) || !m_modification);
        }

        /// <summary>
        /// Méthode interne disponible mais non recommendée, utiliser plutot la méthode 
        /// </summary>
        [Obsolete("Use SOLVEVAN_SPForms interface")]
        protected void InitForm()
        {

            // Resets the form to its empty entry state: no creation in progress, main panel
            // hidden, all record buttons off except New, which follows the creation right.
            bEnCreation = false;
            // A new docking extender manager is built each time the form is reset.
            Form.dockingExtenderManager = new SpDockingExtenderManager(Form, Form.pnlPrincipal, Form.dockingExtender, Form.barManager);
            Form.dockingExtenderManager.AutoAddDocumentDockSite();
            Form.pnlPrincipal.Visible = false;
            SetKeysEnabled(true);
            deleting = false;
            Enable_BtnCancel(false);
            Enable_BtnSave(false);
            Enable_BtnPrint(false);
            SetBtnDeleteEnabled(false);
            SetEnableBtnNextDbInput(false);
            SetBtnNewEnabled(m_creation);
            // Read-only mode set by a previous record is undone so the next entry starts editable;
            // the lock picture is hidden to match.
            if (isReadOnly)
            {
                isReadOnly = false;
                SetEditable(true);
                _controlReadOnlyManager.ReadOnly = false;
                Form.pbLock.Visible = false;
            }
            // The lock state goes back to Modifiable, which GetReadOnlyState reads as writable.
            _verrou = Verrou.Modifiable;
            if (Form.m_ActiveKey2)
            {
                // With two keys, the first key is kept when it already holds a value: for first
                // key A and second key 7, only the second key is cleared and focused so the next
                // record under A can be typed. Both are cleared when the first key is empty or its
                // field is hidden.
                if (Form.ecCle0.Visible && string.IsNullOrEmpty(m_StrValue0))
                {
                    Form.ecCle0.Text = "";
                    Form.ecCle1.Text = "";
                    Form.ecCle0.Focus();
                    m_StrValue0 = "";
                    m_StrValue1 = "";
                }
                else
                {
                    Form.ecCle1.Text = "";
                    m_StrValue1 = "";
                    Form.ecCle1.Focus();
                }
            }
            else
            {
                // With a single key, both key fields and their stored values are cleared and focus
                // returns to the first key.
                Form.ecCle0.Text = "";
                Form.ecCle1.Text = "";
                Form.ecCle0.Focus();
                m_StrValue0 = "";
                m_StrValue1 = "";
            }

            Form.tsBtnMessage.Enabled = Variables.IsMessagerieEnabled;
        }


        /// <summary>
        /// Change le statut des contrôles en lecture seule et affiche le verrou
        /// </summary>
        /// <param name="readOnly"></param>
        protected void ChangeFormStatus(bool readOnly)
        {
            // The read-only manager, the lock picture and the editable state are set together so
            // they always agree.
            _controlReadOnlyManager.ReadOnly = readOnly;
            Form.pbLock.Visible = readOnly;
            SetEditable(!readOnly);
        }


        /// <summary>
        /// The given controls are passed to the read-only manager as exceptions to its read-only
        /// switching.
        /// </summary>
        protected void SetReadOnlyControlsException(params Control[] controls)
        {
            _controlReadOnlyManager.SetControlsException(controls);
        }

        [Obsolete("No longer needed, the Bar can now be use by any controls or form that implement the " +
                  "IBarManagerController" +
                  " interface, without using the undesirable DockingExtender component from the Component Bar")]
        protected void CloseBarInBarManager()
        {
            // Layout is suspended on both the form and the bar manager so removing many bars does
            // not relayout after each one.
            Form.SuspendLayout();
            Form.barManager.SuspendLayout = true;

            if (_formFullScreenManager != null)
            {
                _formFullScreenManager.Close();
                _formFullScreenManager = null;
            }

            if (Form.barManager.Bars != null)
            {
                // Bars are walked from the last index down because RemoveBar shrinks the
                // collection; a forward loop would skip entries.
                for (int i = Form.barManager.Bars.Count - 1; i >= 0; i--)
                {
                    var bar = Form.barManager.Bars[i];
                    if (bar != null)
                    {
                        Form.barManager.RemoveBar(bar);

                        if (bar.Items != null)
                        {
                            // Dock items are also walked backwards since closing a tab can remove
                            // it from the bar's items.
                            for (int j = bar.Items.Count - 1; j >= 0; j--)
                            {
                                var item = bar.Items[j] as DockContainerItem;
                                if (item != null)
                                {
                                    // The hosted control is detached from the item before the tab
                                    // is closed and the item disposed.
                                    item.Control = null;
                                    bar.CloseDockTab(item);
                                    item.Dispose();
                                    item = null;
                                }
                            }
                            bar.Dispose();
                        }
                        bar = null;
                    }
                }
            }

            Form.barManager.SuspendLayout = false;

            Form.ResumeLayout();
            Form.Refresh();
        }

        /// <summary>
        /// Empty hook for derived managers to react to database validation.
        /// </summary>
        protected virtual void OnSpDatabaseValidate(ValidateEventArgs e)
        {
            return;
        }

        #endregion

        #region Action Boutons
        /// <summary>
        /// Action sur le bouton suivant avec sauvegarde
        /// </summary>
        protected void Action_nextInputWithSave()
        {
            if (Form.Enabled)
            {
                // Nothing happens when the form is disabled or its validation fails.
                if (Form.Validate())
                {
                    // This flag tells Action_Save not to take a record lock after creation, since
                    // the form is about to be reset for the next entry.
                    bSaveForNextInput = true;
                    Action_Save();

                    // On regarde si la sauvegarde c'est bien déroulée 
                    if (Form.errorProviderForm.HasError)
                    {
                        return;
                    }

                    if (Form.tsBtnCancel.Enabled)
                    {
                        return;
                    }
                    BeforeClose();
                    // The saved data is cleared and the lock reference dropped before InitForm, so
                    // the next entry starts with no record or lock.
                    SpDatabase.Clear();
                    if (m_Lock != null)
                    {
                        m_Lock = null;
                    }
                    InitForm();
                    // When the form is set to close on moving to another entry, it quits instead
                    // of waiting for a new key.
                    if (Form.m_bFermetureSurAutreSaisie)
                    {
                        Action_Quit();
                    }
                }
            }
        }

        /// <summary>
        /// Action sur le bouton next
        /// </summary>
        protected void Action_nextInputWithoutSave()
        {
            if (Form.Enabled)
            {
                if (Form.Validate())
                {
                    // Unlike the saving variant, the database content is not cleared before the
                    // form is reset.
                    BeforeClose();
                    if (m_Lock != null)
                    {
                        m_Lock = null;
                    }
                    InitForm();
                    if (Form.m_bFermetureSurAutreSaisie)
                    {
                        Action_Quit();
                    }
                }
            }
        }

        /// <summary>
        /// Action Nouveau
        /// </summary>
        protected void Action_New()
        {
            bool temp = false;
            if (Form.Enabled)
            {
                if (!Form.m_ActiveKey2)
                {
                    // Creation confirmation is turned off only around SendTab, so validating the
                    // typed key opens or creates the record without the confirmation prompt; the
                    // previous setting is restored afterwards.
                    temp = Form.ecCle0.bConfirmeCreation;
                    Form.ecCle0.bConfirmeCreation = false;
                    // A blank key is not sent, so New does nothing until a key has been typed.
                    if (Form.ecCle0.Text.Trim() != "")
                    {
                        Form.ecCle0.SendTab();
                    }
                    Form.ecCle0.bConfirmeCreation = temp;
                }
                else
                {

                    // With two keys, the second key is validated only when m_StrValue0 is not empty.
                    if (m_StrValue0 != "")
                    {
                        temp = Form.ecCle1.bConfirmeCreation;
                        Form.ecCle1.bConfirmeCreation = false;
                        if (Form.ecCle1.Text.Trim() != "")
                        {
                            Form.ecCle1.SendTab();
                        }
                        Form.ecCle1.bConfirmeCreation = temp;
                    }

                }
            }
        }

        /// <summary>
        /// Action enregistrer
        /// </summary>
        protected void Action_Save()
        {
            Log.WriteLog(LogEventType.THREAD_Form_Save, "Action_Save()");
            if (Form.Enabled)
            {
                // Saving needs the form enabled, the Save button enabled and the form's validation
                // passing; otherwise the call returns with nothing done.
                if (Form.tsBtnSave.Enabled)
                {
                    if (Form.Validate())
                    {
                        try
                        {
                            Form.errorProviderForm.ClearError();

                            CancelEventArgs cancelEventArgs = new CancelEventArgs();
                            BeforeSave(cancelEventArgs);
                            // An override of BeforeSave can stop the save by setting Cancel; the
                            // method then returns before checking fields or touching data.
                            if (cancelEventArgs.Cancel) return;

                            // Mandatory fields are checked here and report through the error
                            // provider, which is why it was cleared first.
                            _champObligatoire.Verify(false);
                            if (!Form.errorProviderForm.HasError)
                            {
                                m_iModificationSave = SpDatabase.GetRowsChangedCount();
                                m_iModification = 0;
                                try
                                {
                                    // Large saves go to the background worker: with
                                    // m_iModificationBulk at 50, 120 changed rows start bgwfSave,
                                    // while 10 rows save directly unless threaded saving is
                                    // forced.
                                    if ((m_iModificationSave > m_iModificationBulk) || m_threadSaveEnabled)
                                    {
                                        // bSave marks that a threaded save is being started; it is
                                        // reset in the finally block whichever branch ran.
                                        bSave = true;
                                        // On stoppe la modification du contrôle en cours.
                                        if (_bindingSources != null)
                                        {
                                            // Bindings are suspended only when
                                            // SuspendBindingWhenThreadedSave is set, so controls
                                            // stop pushing edits while the worker starts.
                                            if (SuspendBindingWhenThreadedSave)
                                                foreach (BindingSource bindingSource in _bindingSources)
                                                    bindingSource.SuspendBinding();
                                        }
                                        Form.bgwfSave.RunWorkerAsync();
                                    }
                                    else
                                    {
                                        SpDatabase.Save(null);
                                    }
                                }
                                finally
                                {
                                    // ...Puis on redemarre pour commencer la sauvegarde seulement.
                                    if (_bindingSources != null)
                                    {
                                        // Every binding source is resumed and its edit committed
                                        // even if starting the save throws, so controls are not
                                        // left suspended.
                                        foreach (BindingSource bindingSource in _bindingSources)
                                        {
                                            if (bindingSource.IsBindingSuspended)
                                                bindingSource.ResumeBinding();
                                            bindingSource.EndEdit();
                                        }
                                    }
                                    bSave = false;
                                }
                                // AfterSave and the rest of this block run right after the worker
                                // is started, without waiting for it to finish.
                                AfterSave();
                                Tuple<object, string, DateTime> historyPosition = GetCurrentHistoryPosition();
                                // Undo history is cleared up to the current position, so the saved
                                // state becomes the starting point for undo and redo.
                                ClearHistory(historyPosition);
                                UndoRedo();
                                // A lock is taken only for a record just created that stays open;
                                // records saved for next input are not locked because the form is
                                // reset.
                                if (LockStandard != null && bEnCreation && !bSaveForNextInput)
                                {
                                    _verrou = LockFonction.AddVerrou(LockStandard.ProgramName, LockStandard.TableName, LockStandard.Key, out m_Lock);
                                }
                                bEnCreation = false;
                                Enable_BtnSave(false);
                                Enable_BtnCancel(false);
                                // Next input is offered only when it is not disabled, a form
                                // exists, the search panel is not open and next input is allowed.
                                SetEnableBtnNextDbInput(!m_bDisableNextInput
                                                    && form != null
                                                    && Form.m_PnlRechercheStatus != PnlRechercheStatus.Ouvert
                                                    && m_bAutoriseSaisieSuivante);
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Action sur le bouton imprimer
        /// </summary>
        protected void Action_Print()
        {
            // Printing is ignored while the form is disabled.
            if (Form.Enabled)
            {
                Print();
            }
        }
        #endregion

    }
}
