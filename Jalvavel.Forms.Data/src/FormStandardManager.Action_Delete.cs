/*
 * Runs the delete, quit, undo and redo actions of a generic standard entry form, and supplies the
 * empty virtual hooks that derived managers override to do the real work. A delete asks for
 * confirmation using key labels and values from DeletedData, checks the record lock, and cancels
 * pending edits. It then lets the Delete hook act or veto, commits SpDatabase, and either resets
 * the form for a new search or closes it. Undo and redo move through the _changeLog list that
 * SaveHistory fills, using historyIndex, and the UndoRedo hook applies each state. HandleEvents
 * and UnhandleEvents attach and detach the same set of toolbar, key field and background worker
 * handlers.
 */
using Jalvavel.Solrozo.Base;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data.FileData;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.RabbitMQ.MessageAction;
using Jalvavel.Logic.Objects;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Initialisation des informations propres à la saisie originale
    /// </summary>
    public partial class FormStandardManager<T> : UserControlManager<T>,SOLVEVAN_SPForms, ElnoRa.ManagedForm where T : FormStandard
    {
        /// <summary>
        /// Supprime l'enregistrement en cour
        /// </summary>
        /// <param name="paramMessage"></param>
        protected void Action_Delete(string paramMessage = null)
        {

            // A disabled form ignores the delete request completely, before any dialog is shown or
            // any state changes.
            if (!((Control)Form).Enabled)
                return;

            // The virtual GetDeletedData lets a derived manager choose the labels and values
            // shown. Its base version already returns the default, so the fallback below only
            // matters when an override returns null.
            DeletedData dataToDelete = GetDeletedData();

            if (dataToDelete == null)
                dataToDelete = GetDefaulltDeletedData();

            string message = $"{Traduction.TradWord("Etes vous sûr de vouloir supprimer l'enregistrement")} {"".If(dataToDelete != null)}?";

            if (paramMessage != null)
                message += $"\n\n {paramMessage}";

            // Example: Label "Code", DataName "A12", Label2 "Site" and DataName2 "Lyon" add a
            // blank line, then "'Code' : 'A12'" and "'Site' : 'Lyon'". With no Label2, only the
            // first pair is added. A blank or whitespace-only DataName adds no detail at all.
            if (dataToDelete != null)
            {
                if (!string.IsNullOrEmpty(dataToDelete.DataName) && !string.IsNullOrWhiteSpace(dataToDelete.DataName))
                {
                    if (!string.IsNullOrEmpty(dataToDelete.Label2))
                    {
                        message += $"\n\n'{dataToDelete.Label}' : '{dataToDelete.DataName}'";

                        message += $"\n'{dataToDelete.Label2}' : '{dataToDelete.DataName2}'";
                    }
                    else
                        message += $"\n\n'{dataToDelete.Label}' : '{dataToDelete.DataName}'";
                }
            }

            // Only OK continues. Cancel leaves the record, the lock and the buttons as they were.
            if (ElnoRa.MessageBox.Show(message, Traduction.TradWord("Suppression"), SP_Message_Image.Interrogation, MessageBoxButtons.OKCancel, true) ==
                DialogResult.OK)
            {
                // When a lock manager is configured, deletion goes ahead only if a lock is held
                // and LockFonction allows deleting. Otherwise the method returns silently, with no
                // message.
                if (LockStandard != null)
                {
                    if (LockStandard == null || m_Lock == null || !LockFonction.CanDeleteSansVisualisation(m_Lock))
                        return;
                }

                try
                {
                    // The deleting flag stays set for the whole attempt and is always cleared in
                    // the finally block, whether the attempt succeeds, is vetoed or throws.
                    deleting = true;

                    // While Save is enabled, Action_Cancel runs first, so pending edits are
                    // discarded before the Delete hook acts.
                    if (((FormStandard)Form).tsBtnSave.Enabled)
                    {
                        Action_Cancel();
                    }
                    // The Delete hook can set Cancel to veto. A vetoed delete saves nothing and
                    // keeps the form open as it is.
                    CancelEventArgs e = new CancelEventArgs(false);

                    Delete(e);

                    if (!e.Cancel)
                    {
                        // SpDatabase.Save commits whatever the Delete hook removed, so a derived
                        // Delete only needs to change the data and not save it.
                        SpDatabase.Save();

                        // With the search panel visible, and unless the form is set to close on
                        // another entry, the form is reset for the next record: BeforeClose
                        // releases the lock and clears SpDatabase, then InitForm reinitialises it.
                        // In every other case the form closes.
                        if (((FormStandard)Form).pnlRecherche.Visible && !((FormStandard)Form).m_bFermetureSurAutreSaisie)
                        {
                            BeforeClose();
                            if (m_Lock != null)
                                m_Lock = null;
                            InitForm();
                        }
                        else
                        {
                            // Save and Cancel are disabled before Action_Quit, so nothing is left
                            // pending when the form is disposed.
                            Enable_BtnCancel(false);
                            Enable_BtnSave(false);
                            Action_Quit();

                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the cancel, the hook or the save rolls pending edits back
                    // through Action_Cancel and shows its message in an error box.
                    Action_Cancel();
                    System.Windows.Forms.MessageBox.Show(ex.Message, Traduction.TradWord("Suppression"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    deleting = false;
                }

            }
        }
        /// <summary>
        /// Fermeture de la fenêtre
        /// </summary>
        protected void Action_Quit()
        {
            // The closing flag is raised before validation and disposal, so code that runs during
            // them can see that the form is shutting down.
            closing = true;

            // Validation runs only while the main panel is visible, so that pending control values
            // are validated before Dispose.
            if (((FormStandard)Form).pnlPrincipal.Visible)
                ((ContainerControl)Form).Validate();
            Dispose();
        }
        /// <summary>
        /// Undo
        /// </summary>
        protected void Action_Undo()
        {
            // Every undo request is logged, even one the checks below then ignore.
            Log.WriteLog(LogEventType.Information, "Undo détecté", "", "");

            if (!((Control)Form).Enabled)
                return;

            // The Undo button's enabled state, which SaveHistory maintains, serves as the gate for
            // whether an earlier state exists.
            if (!((FormStandard)Form).tsBtnUndo.Enabled)
                return;

            // If the focused control fails validation, the undo is abandoned.
            if (!((ContainerControl)Form).Validate())
                return;

            try
            {
                // UndoRedo runs before the index moves back, so the hook runs while historyIndex
                // still points at the current entry. When no earlier position exists, the Undo
                // button is simply disabled.
                if (GetPreviousHistoryPosition() != null)
                {
                    UndoRedo();

                    MoveToPreviousHistoryPosition();
                }
                else
                    Enable_BtnUndo(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Redo
        /// </summary>
        protected void Action_Redo()
        {
            Log.WriteLog(LogEventType.Information, "Redo détecté", "", "");

            if (!((Control)Form).Enabled)
                return;

            if (!((FormStandard)Form).tsBtnRedo.Enabled)
                return;

            if (!((ContainerControl)Form).Validate())
                return;

            // movedForward records whether the index was already advanced, so that the catch block
            // steps back only when a move really happened.
            bool movedForward = false;
            try
            {
                if (GetNextHistoryPosition() != null)
                {
                    // Unlike undo, redo moves the index first, so the UndoRedo hook sees the new
                    // position.
                    MoveToNextHistoryPosition();
                    movedForward = true;

                    UndoRedo();


                }
                else
                    Enable_BtnRedo(false);
            }
            catch (Exception ex)
            {
                // Stepping back restores the index to where it was before the failed redo. The
                // failure is only logged, and nothing is shown to the user.
                if (movedForward)
                    MoveToPreviousHistoryPosition();
                Log.WriteLog(LogEventType.Information, "Redo échoué", ex.Message, "");
            }
        }
        /// <summary>
        /// Retourne les valeurs à supprimer par défaut
        /// </summary>
        /// <returns></returns>
        protected DeletedData GetDefaulltDeletedData()                                          
        {
            // Default delete data exists only while PnlRechercheVisible holds its enum default
            // value. In any other state this method returns null, and the confirmation shows no
            // detail lines.
            if (((FormStandard)Form).PnlRechercheVisible == default(PnlRechercheStatus))
            {
                // The second key label and the ecCle1 text are included only when bGetActiveKey2
                // reports that the second key is active. Otherwise only ecCle0 is used.
                if (bGetActiveKey2())
                    return new DeletedData(((FormStandard)Form).LabelKey1, ((FormStandard)Form).ecCle0.Text, ((FormStandard)Form).LabelKey2, ((FormStandard)Form).ecCle1.Text);
                else
                    return new DeletedData(((FormStandard)Form).LabelKey1, ((FormStandard)Form).ecCle0.Text);
            }

            return null;
        }
        /// <summary>
        /// Retourne les valeurs à supprimer
        /// </summary>
        /// <returns></returns>
        protected virtual DeletedData GetDeletedData()                                          
        {
            // Overrides can return more specific labels and values. Returning null makes
            // Action_Delete fall back to the default anyway.
            return GetDefaulltDeletedData();
        }
        /// <summary>
        /// Ajout de la fonction Before Cancel 
        /// </summary>
        protected virtual void BeforeCancel()
        {
        }
        /// <summary>
        /// The empty virtual methods from here on are extension points and do nothing in this base.
        /// Of those in this file, Delete, UndoRedo and BeforeClose are called from the actions
        /// above.
        /// </summary>
        protected virtual void BeforeCancelNew()
        {
        }
        protected virtual void AfterCancelNew()
        {
        }
        protected virtual void BeforeOpenAndNew()
        {
        }
        protected virtual void AfterOpenAndNew()
        {
        }

        protected virtual void FormVisible()
        {
        }
        protected virtual void AfterSave()
        {
        }
        protected virtual void BeforeSave(CancelEventArgs e)
        {
        }
        /// <summary>
        /// Action_Delete calls this and only commits afterwards. Setting e.Cancel to true stops the
        /// save and keeps the form open.
        /// </summary>
        protected virtual void Delete(CancelEventArgs e)
        {
        }
        protected virtual void Print()
        {
        }
        protected virtual void New(string Nom)
        {
        }
        protected virtual void New(string Key1, string Nom)
        {
        }
        protected virtual void CancelOpenNew()
        {
        }
        protected virtual void Cancel()
        {
        }
        protected virtual void Open(string Key)
        {
        }
        protected virtual void Open(string Key1, string Key2)
        {
        }
        protected virtual void CancelOpenOpen()
        {
        }
        protected virtual void Copy()
        {
        }
        protected virtual void Cut()
        {
        }
        protected virtual void Paste()
        {
        }
        protected virtual void Rename()
        {
        }
        protected virtual void Edite()
        {
        }
        protected virtual void Find()
        {
        }

        protected virtual void NewMessage()
        {
            // Requests for a new message are routed in order of priority: the ribbon manager
            // first, then any QueryShowMessagerie subscriber, and only then the built-in creation
            // dialog.
            if (((FormStandard)Form).FormRibbonDroitManager != null)
            {
                var parent = ((FormStandard)Form).FormRibbonDroitManager;
                if (parent == null)
                    return;

                parent.ShowPlmMessageCreation();
                return;
            }

            if (QueryShowMessagerie != null)
            {
                QueryShowMessagerie(this, new EventArgs());
                return;
            }
            ShowMessageCreation();
        }
        /// <summary>
        /// Affiche la fenêtre de création de message
        /// </summary>
        private void ShowMessageCreation()
        {
            // The message creation dialog opens centred on screen at a fixed 780 by 365 pixels.
            var dialog = new FormMessageCreationManager();
            dialog.Form.StartPosition = FormStartPosition.CenterScreen;
            dialog.Form.Size = new Size(780, 365);
            dialog.Display();
        }
        protected virtual void UndoRedo()
        {
        }
        /// <summary>
        /// Ajout de la fonction Before Close 
        /// </summary>
        protected virtual void BeforeClose()
        {
            // The lock is released through DelVerrou and the lock key cleared, then the database
            // state is cleared and the docking layout saved. An override that skips this base body
            // keeps the lock held.
            ady = false;

            if (LockStandard != null)
            {
                if (m_Lock != null)
                    LockFonction.DelVerrou(m_Lock);
                LockStandard.Key = null;
            }
            if (SpDatabase != null)
                SpDatabase.Clear();

            ((FormStandard)Form).dockingExtenderManager.SerializeDockExtendedControlsConfig();
        }
        /// <summary>
        /// Méthode des traductions de la saisie
        /// </summary>
        protected override void Trad()
        {
            // The title is translated after the base translations. When m_Titre is null,
            // _formTitle keeps its previous value.
            base.Trad();
            if (((FormStandard)Form).m_Titre != null)
                _formTitle = Traduction.TradWord(((FormStandard)Form).m_Titre);
        }
        /// <summary>
        /// Méthode d'implantation des evenements que déclenche la saisie 
        /// </summary>
        protected override void HandleEvents()
        {
            // Each subscription here has a matching removal in UnhandleEvents. A handler added
            // here without its removal there would fire twice whenever the events are attached
            // again.
            base.HandleEvents();
            ((FormStandard)Form).tsBtnCancel.Click += OnCancelClick;
            ((FormStandard)Form).tsBtnDelete.Click += OnDeleteClick;
            ((FormStandard)Form).ecCle0.KeySelected += ecCle0_KeySelected;
            Form.Load += Form_Load;
            ((FormStandard)Form).tsBtnFind.Click += OnFindClick;
            ((FormStandard)Form).tsBtnMessage.Click += OnNewMessageClick;
            ((FormStandard)Form).tsBtnRename.Click += OnRenameClick;
            ((FormStandard)Form).tsBtnEdit.Click += OnEditClick;
            ((FormStandard)Form).tsBtnNew.Click += OnNewClick;
            ((FormStandard)Form).tsBtnSave.Click += OnSaveClick;
            ((FormStandard)Form).ecCle1.KeySelected += ecCle1_KeySelected;
            ((FormStandard)Form).btnHelp.Click += OnHelpClick;
            ((Control)((FormStandard)Form).pnlPrincipal).VisibleChanged += OnPanelPrincipalVisibleChanged;
            ((Control)((FormStandard)Form).ecCle0).Validating += Key_Validating;

            ((FormStandard)Form).tsBtnQuit.Click += OnQuitClick;
            ((FormStandard)Form).tsBtnCopy.Click += OnCopyClick;

            ((FormStandard)Form).tsBtnPrint.Click += OnPrintClick;
            ((FormStandard)Form).tsBtnNextDbInput.Click += OnNextInputWithSaveClick;

            ((FormStandard)Form).bgwfCancel.DoWork += OnCancelWorkerDoWork;


            ((FormStandard)Form).bgwfSave.DoWork += OnSaveWorkerDoWork;
            ((FormStandard)Form).bgwfSave.CanceledAction += OnSaveCanceled;
            ((FormStandard)Form).bgwfLoad.DoWork += bgwfLoad_DoWork;

            ((FormStandard)Form).tsBtnUndo.Click += OnUndoClick;
            ((FormStandard)Form).tsBtnRedo.Click += OnRedoClick;

            ((FormStandard)Form).tsBtnCut.Click += OnCutClick;
            ((FormStandard)Form).tsBtnPaste.Click += OnPasteClick;
        }

        /// <summary>
        /// Nothing is recorded unless undoRedoActivated is set. Each entry stores the state object,
        /// a label and a timestamp.
        /// </summary>
        protected virtual void SaveHistory(object obj , string label = "")
        {
            if (undoRedoActivated)
            {
                if (_changeLog == null)
                    _changeLog = new List<Tuple<object, string, DateTime>>();

                // After undos, saving drops the redo branch. Example: with 5 entries and
                // historyIndex 2, indices 4 and 3 are removed, the new entry lands at 3 and
                // historyIndex becomes 3. An index of -1 skips the truncation.
                if (historyIndex > -1 && historyIndex != _changeLog.Count - 1)
                {
                    for (int i = _changeLog.Count - 1; i > historyIndex; i--)
                        _changeLog.RemoveAt(i);
                }

                _changeLog.Add(new Tuple<object, string, DateTime>(obj, label, DateTime.Now));
                historyIndex = _changeLog.Count - 1;

                // Undo is enabled only from the second entry on, because index 0 is the oldest
                // state and nothing lies before it. Redo is always disabled after a new entry.
                Enable_BtnUndo(historyIndex > 0);
                Enable_BtnRedo(false);
            }
        }

        /// <summary>
        /// Méthode de retrait des evenements que déclenche la saisie 
        /// </summary>
        protected override void UnhandleEvents()
        {
            // Each removal is guarded by a null check on the control, so detaching can still run
            // after some controls have been released.
            base.UnhandleEvents();

            if (((FormStandard)Form).tsBtnCancel != null)
                ((FormStandard)Form).tsBtnCancel.Click -= OnCancelClick;

            if (((FormStandard)Form).tsBtnDelete != null)
                ((FormStandard)Form).tsBtnDelete.Click -= OnDeleteClick;

            if (((FormStandard)Form).ecCle0 != null)
                ((FormStandard)Form).ecCle0.KeySelected -= ecCle0_KeySelected;

            if (Form != null)
                Form.Load -= Form_Load;

            if (((FormStandard)Form).tsBtnFind != null)
                ((FormStandard)Form).tsBtnFind.Click -= OnFindClick;

            if (((FormStandard)Form).tsBtnMessage != null)
                ((FormStandard)Form).tsBtnMessage.Click -= OnNewMessageClick;

            if (((FormStandard)Form).tsBtnRename != null)
                ((FormStandard)Form).tsBtnRename.Click -= OnRenameClick;

            if (((FormStandard)Form).tsBtnEdit != null)
                ((FormStandard)Form).tsBtnEdit.Click -= OnEditClick;

            if (((FormStandard)Form).tsBtnNew != null)
                ((FormStandard)Form).tsBtnNew.Click -= OnNewClick;

            if (((FormStandard)Form).tsBtnSave != null)
                ((FormStandard)Form).tsBtnSave.Click -= OnSaveClick;

            if (((FormStandard)Form).ecCle1 != null)
                ((FormStandard)Form).ecCle1.KeySelected -= ecCle1_KeySelected;

            if (((FormStandard)Form).btnHelp != null)
                ((FormStandard)Form).btnHelp.Click -= OnHelpClick;

            if (((FormStandard)Form).pnlPrincipal != null)
                ((FormStandard)Form).pnlPrincipal.VisibleChanged -= OnPanelPrincipalVisibleChanged;

            if (((FormStandard)Form).ecCle0 != null)
                ((FormStandard)Form).ecCle0.Validating -= Key_Validating;


            if (((FormStandard)Form).tsBtnQuit != null)
                ((FormStandard)Form).tsBtnQuit.Click -= OnQuitClick;

            if (((FormStandard)Form).tsBtnCopy != null)
                ((FormStandard)Form).tsBtnCopy.Click -= OnCopyClick;

            if (((FormStandard)Form).tsBtnPrint != null)
                ((FormStandard)Form).tsBtnPrint.Click -= OnPrintClick;

            if (((FormStandard)Form).tsBtnNextDbInput != null)
                ((FormStandard)Form).tsBtnNextDbInput.Click -= OnNextInputWithSaveClick;

            if (((FormStandard)Form).bgwfCancel != null)
                ((FormStandard)Form).bgwfCancel.DoWork -= OnCancelWorkerDoWork;

            if (((FormStandard)Form).bgwfSave != null)
            {
                ((FormStandard)Form).bgwfSave.DoWork -= OnSaveWorkerDoWork;

                ((FormStandard)Form).bgwfSave.CanceledAction -= OnSaveCanceled;
            }

            if (((FormStandard)Form).bgwfLoad != null)
                ((FormStandard)Form).bgwfLoad.DoWork -= bgwfLoad_DoWork;

            if (((FormStandard)Form).tsBtnUndo != null)
                ((FormStandard)Form).tsBtnUndo.Click -= OnUndoClick;
            if (((FormStandard)Form).tsBtnRedo != null)
                ((FormStandard)Form).tsBtnRedo.Click -= OnRedoClick;

            if (((FormStandard)Form).tsBtnCut != null)
                ((FormStandard)Form).tsBtnCut.Click -= OnCutClick;
            if (((FormStandard)Form).tsBtnPaste != null)
                ((FormStandard)Form).tsBtnPaste.Click -= OnPasteClick;
        }


    }
}
