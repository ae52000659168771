/*
 * Keeps an undo/redo history for a managed form: `_changeLog` holds (object, string, DateTime)
 * entries and `historyIndex` is the cursor into it. Every history member first checks
 * `undoRedoActivated`. The Move methods shift the cursor and set the undo and redo buttons, while
 * the Get methods only peek at entries. While `historyIndex` is -1, no Move method changes it, so
 * a position must be set by other code. The same partial class also registers and checks mandatory
 * controls, swaps background-load `DoWork` handlers, forwards `ManagedForm` members, takes a
 * record lock and holds thin toolbar and menu click handlers.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Lock;
using Jalvavel.Logic.Objects.Exceptions;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Data
{
        public partial class FormStandardManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ManagedForm where T : FormStandard
        {
                #region A la creation de la Form
                protected void ClearHistory(Tuple<object, string, DateTime> newPosition)
                {
                        // When undoRedoActivated is false, every history method does nothing, returns null or
                        // returns false, and the list and index are never read.
                        if (!undoRedoActivated)
                                return;

                        // A fresh list replaces the old one rather than clearing it, and the -1
                        // index marks "no current entry" for every other history method.
                        _changeLog = new System.Collections.Generic.List<Tuple<object, string, DateTime>>();
                        historyIndex = -1;

                        // Only `Item1` and `Item2` are passed on; the DateTime in `Item3` is
                        // dropped here.
                        if (newPosition != null)
                                SaveHistory(newPosition.Item1, newPosition.Item2);

                        // These calls come after `SaveHistory`, so they set the final state of
                        // both buttons when this method returns.
                        Enable_BtnUndo(false);
                        Enable_BtnRedo(false);
                }

                protected Tuple<object, string, DateTime> GetHistoryAtPosition(int position)
                {
                        if (!undoRedoActivated)
                                return null;

                        if (_changeLog != null && _changeLog.Count > 0)
                        {
                                // Only the upper bound is checked. Every caller in this class
                                // passes 0, `historyIndex` above -1, `historyIndex - 1` with
                                // `historyIndex` above 0, or `Count - 1` of a non-empty list, so
                                // the index is never negative. Example: `Count` 3 and position 3
                                // gives null.
                                if (position < _changeLog.Count)
                                        return _changeLog[position];
                        }

                        return null;
                }

                protected Tuple<object, string, DateTime> GetCurrentHistoryPosition()
                {
                        if (!undoRedoActivated)
                                return null;

                        // Right after `ClearHistory` the index is -1, so this returns null until a
                        // position is set.
                        if (historyIndex > -1)
                                return GetHistoryAtPosition(historyIndex);

                        return null;
                }

                protected void MoveToPreviousHistoryPosition()
                {
                        if (!undoRedoActivated)
                                return;

                        if (_changeLog != null && _changeLog.Count > 0)
                        {
                                // The index stops at 0 and never reaches -1 through this method.
                                if (historyIndex > 0)
                                        historyIndex--;
                        }

                        // Example: index 2 goes to 1 and undo stays enabled; index 1 goes to 0 and
                        // undo is disabled.
                        if (historyIndex > 0)
                                Enable_BtnUndo(true);
                        else
                                Enable_BtnUndo(false);

                        // Redo is enabled on each call that passes the `undoRedoActivated` check,
                        // whether or not the index moved.
                        Enable_BtnRedo(true);
                }


                protected Tuple<object, string, DateTime> GetPreviousHistoryPosition()
                {
                        if (!undoRedoActivated)
                                return null;

                        if (_changeLog != null && _changeLog.Count > 0)
                        {
                                // Reads the entry one step back without changing `historyIndex`,
                                // so a caller can fetch it and then call
                                // `MoveToPreviousHistoryPosition`.
                                if (historyIndex > 0)
                                        return GetHistoryAtPosition(historyIndex - 1);
                        }

                        return null;
                }


                protected void MoveToNextHistoryPosition()
                {
                        if (!undoRedoActivated)
                                return;

                        if (historyIndex > -1)
                        {
                                if (_changeLog != null && _changeLog.Count > 0)
                                {
                                        // Example: `Count` 3 and index 1 moves to 2; at index 2
                                        // the index stays put.
                                        if (historyIndex < _changeLog.Count - 1)
                                                historyIndex++;
                                }
                        }

                        // Undo is enabled on every call past the guard, even when the index did
                        // not move.
                        Enable_BtnUndo(true);

                        if (_changeLog != null && _changeLog.Count > 0 && historyIndex > -1)
                        {
                                // Redo stays enabled only while an entry lies beyond the cursor.
                                // Example: `Count` 3 and index 2 disables it.
                                if (historyIndex < _changeLog.Count - 1)
                                        Enable_BtnRedo(true);
                                else
                                        Enable_BtnRedo(false);
                        }
                        else
                                Enable_BtnRedo(false);
                }


                protected Tuple<object, string, DateTime> GetNextHistoryPosition()
                {
                        if (!undoRedoActivated)
                                return null;

                        if (historyIndex > -1 && _changeLog != null && _changeLog.Count > 0)
                        {
                                // Reads the entry one step ahead without moving the cursor. At the
                                // last entry it gives null.
                                if (historyIndex < _changeLog.Count - 1)
                                        return GetHistoryAtPosition(historyIndex + 1);
                        }

                        return null;
                }


                protected void MoveToFirstHistoryPosition()
                {
                        if (!undoRedoActivated)
                                return;

                        if (historyIndex > -1)
                        {
                                if (_changeLog != null && _changeLog.Count > 0)
                                {
                                        // The jump to 0 happens only when a cursor position
                                        // already exists. With -1 the index is left as is.
                                        historyIndex = 0;
                                }
                        }

                        // At the first entry nothing lies behind the cursor, so undo is always
                        // disabled here.
                        Enable_BtnUndo(false);

                        if (_changeLog != null && _changeLog.Count > 0 && historyIndex > -1)
                        {
                                // With index 0, redo is enabled only when `Count` is 2 or more.
                                if (historyIndex < _changeLog.Count - 1)
                                        Enable_BtnRedo(true);
                                else
                                        Enable_BtnRedo(false);
                        }
                        else
                                Enable_BtnRedo(false);
                }

                protected Tuple<object, string, DateTime> GetFirstHistoryPosition()
                {
                        if (!undoRedoActivated)
                                return null;

                        // Requires a cursor position. With entries present but `historyIndex`
                        // still -1, the result is null.
                        if (historyIndex > -1 && _changeLog != null && _changeLog.Count > 0)
                                return GetHistoryAtPosition(0);

                        return null;
                }

                protected void MoveToLastHistoryPosition()
                {
                        if (!undoRedoActivated)
                                return;

                        if (historyIndex > -1)
                        {
                                // Example: `Count` 4 sets the index to 3.
                                if (_changeLog != null && _changeLog.Count > 0)
                                        historyIndex = _changeLog.Count - 1;
                        }

                        if (_changeLog != null && _changeLog.Count > 0 && historyIndex > -1)
                        {
                                // Undo is enabled only if the list has at least two entries,
                                // because index 0 means nothing lies behind it.
                                if (historyIndex > 0)
                                        Enable_BtnUndo(true);
                                else
                                        Enable_BtnUndo(false);
                        }
                        else
                                Enable_BtnUndo(false);

                        // At the last entry there is nothing to redo, so redo is disabled on every
                        // call.
                        Enable_BtnRedo(false);
                }

                protected Tuple<object, string, DateTime> GetLastHistoryPosition()
                {
                        if (!undoRedoActivated)
                                return null;

                        // Gives the newest entry regardless of where the cursor is, as long as the
                        // cursor is not -1.
                        if (historyIndex > -1 && _changeLog != null && _changeLog.Count > 0)
                                return GetHistoryAtPosition(_changeLog.Count - 1);

                        return null;
                }


                protected bool HasHistory()
                {
                        if (!undoRedoActivated)
                                return false;

                        // A single entry does not count: at least two are needed for there to be
                        // somewhere to move.
                        if (_changeLog != null && _changeLog.Count > 1)
                                return true;

                        return false;
                }

                protected bool IsLastHistory()
                {
                        if (!undoRedoActivated)
                                return false;

                        // With an empty list and index -1, -1 equals 0 - 1, so this returns true.
                        // A null list gives false.
                        if (_changeLog != null && historyIndex == _changeLog.Count - 1)
                                return true;

                        return false;
                }

                protected bool IsFirstHistory()
                {
                        if (!undoRedoActivated)
                                return false;

                        // Only the index is compared; the list is not consulted.
                        if (historyIndex == 0)
                                return true;

                        return false;
                }

                /// <summary>
                /// Objet obligatoire a remplir a l'enregistrement
                /// </summary>
                protected void ChampObligatoire(params Control[] BradavanControl)
                {
                        // The whole array is passed to _champObligatoire in one call. Removal works one control
                        // at a time.
                        _champObligatoire.Add(BradavanControl);
                }

                /// <summary>
                /// Supprimer un objet obligatoire a remplir a l'enregistrement
                /// </summary>
                protected void RemoveChampObligatoire(Control control)
                {
                        // Takes one control, while `ChampObligatoire` can register several at
                        // once.
                        _champObligatoire.Remove(control);
                }

                /// <summary>
                /// Ajouter des boutons a desactiver a la modification
                /// </summary>
                protected void ToolsVisualisationDisable(params DevComponents.DotNetBar.BaseItem[] bradavanControl)
                {
                        // Items are added one by one, so a call with no arguments adds nothing.
                        foreach (DevComponents.DotNetBar.BaseItem item in bradavanControl)
                                toolItemsToDisable.Add(item);
                }

                protected void ResetChampsObligatoire()
                {
                        // Drops every registered mandatory control, including those added by
                        // different `ChampObligatoire` calls.
                        _champObligatoire.Clear();
                }

                /// <summary>
                /// Vérification ChampObligatoire manuel, retourne un boolean false si des champs n'ont pas bien été complétés par l'utilisateur (sans popup info)
                /// </summary>
                protected bool ForceCheckChampObligatoire()
                {
                        ((FormStandard)this.Form).errorProviderForm.ClearError();
                        // Errors from an earlier check are cleared first, so stale errors cannot
                        // make this return false. The result is then read from the form's error
                        // provider, not from a return value of `Verify`.
                        _champObligatoire.Verify(false);
                        return !((FormStandard)this.Form).errorProviderForm.HasError;
                }

                #endregion

                protected void RemoveBgwfLoadDefaultWork()
                {
                        // This detaches the default load work held in bgwfLoad_DoWork, so a screen can replace
                        // it through SetBgwfLoadDoWork.
                        UnSetBgwfLoadDoWork(this.bgwfLoad_DoWork);
                }

                /// <summary>
                /// Detaching first means repeated calls with the same handler leave it attached
                /// once, so it runs once per `DoWork`.
                /// </summary>
                protected void SetBgwfLoadDoWork(System.ComponentModel.DoWorkEventHandler doWorkEventHandler)
                {
                        UnSetBgwfLoadDoWork(doWorkEventHandler);
                        ((FormStandard)this.Form).bgwfLoad.DoWork += doWorkEventHandler;
                }

                /// <summary>
                /// In C#, removing a delegate that is not attached leaves the event unchanged, so
                /// this can be called freely.
                /// </summary>
                protected void UnSetBgwfLoadDoWork(System.ComponentModel.DoWorkEventHandler doWorkEventHandler)
                {
                        ((FormStandard)this.Form).bgwfLoad.DoWork -= doWorkEventHandler;
                }

                #region Interface ManagedForm
                /// <summary>
                /// Appel lorsque la Form se charge
                /// </summary>
                event EventHandler ManagedForm.Loaded
                {
                        // The explicit interface event adds no state of its own; subscribers land
                        // on the base class `Loaded` event.
                        add
                        {
                                base.Loaded += value;
                        }
                        remove
                        {
                                base.Loaded -= value;
                        }
                }

                UserControl ManagedForm.GetUserControl()
                {
                        // The cast throws `InvalidCastException` if the base result is not a
                        // `UserControl`.
                        return (UserControl)base.GetUserControl();
                }

                #endregion



                /// <summary>
                /// Adapts a WinForms `Control` to `IDataBaseInvoker`, so work can be marshalled to
                /// the thread that owns that control.
                /// </summary>
                private class ControlInvoker : IDataBaseInvoker, IDisposable
                {
                        private Control control;

                        public ControlInvoker(Control control)
                        {
                                // A null control is rejected up front, so `Invok` can use the
                                // field without a check until `Dispose` runs.
                                if (control == null)
                                        throw new ArgumentNullException("control");
                                this.control = control;
                        }

                        public void Dispose()
                        {
                                // Only the reference is released; the control itself is not
                                // disposed. A later `Invok` call would hit a null field and throw.
                                this.control = null;
                        }

                        public void Invok(Action action)
                        {
                                // `Control.Invoke` runs the action synchronously on the control's
                                // UI thread and blocks the caller until it finishes.
                                this.control.Invoke(action);
                        }
                }

                #region Gestion Ouverture/New

                private void ClearAndOpenNew()
                {
                        // SpDatabase is cleared before BeforeOpenAndNew runs, so that hook and OpenOrCreateRecord
                        // start from empty data.
                        SpDatabase.Clear();
                        this.BeforeOpenAndNew();
                        // Runs after `BeforeOpenAndNew`, so that hook's work is in place before
                        // the record is opened or created.
                        this.OpenOrCreateRecord();
                }

                #endregion

                #region Gestion state (Désactiver/Activer) Tools

                private void AvoidMultipleClickTools()
                {
                        // A lock is requested only when none is held yet (recordLockState is Verrou.No),
                        // LockStandard is set and isNewKey is false, so repeated clicks do not stack
                        // locks.
                        if (this.recordLockState == Verrou.No && LockStandard != null && !isNewKey)
                        {
                                // When m_creation, m_modification and m_delete are all false, only a View lock is taken.
                                // If any of them is true, a lock through the other overloads is
                                // taken instead.
                                if (!m_creation && !m_modification && !m_delete)
                                {
                                        if (this.LockStandard.Key == null)
                                        {
                                                // With no key, the lock covers the program and table
                                                // only, and `m_Lock` is not assigned by this call.
                                                this.recordLockState = LockFonction.AddVerrou(ValvoNia.Base.Enums.LockType.View, this.LockStandard.ProgramName, this.LockStandard.TableName);
                                        }
                                        else
                                        {
                                                // The keyed overload writes the lock it obtains into
                                                // `m_Lock` through the out parameter.
                                                this.recordLockState = LockFonction.AddVerrou(ValvoNia.Base.Enums.LockType.View, this.LockStandard.ProgramName, this.LockStandard.TableName, this.LockStandard.Key, out this.m_Lock);
                                        }
                                }
                                else
                                {
                                        if (this.LockStandard.Key == null)
                                        {
                                                // This overload takes no lock type argument.
                                                this.recordLockState = LockFonction.AddVerrou(this.LockStandard.ProgramName, this.LockStandard.TableName, out this.m_Lock);
                                        }
                                        else
                                        {
                                                // A keyed `Shared` lock passes
                                                // `LockStandard.CanIgnore` along; the three trailing
                                                // arguments are null.
                                                this.recordLockState = LockFonction.AddVerrou(ValvoNia.Base.Enums.LockType.Shared, this.LockStandard.ProgramName, this.LockStandard.TableName, this.LockStandard.Key, this.LockStandard.CanIgnore, out this.m_Lock, null, null, null);
                                        }
                                }
                        }
                }

                /// <summary>
                /// Reads the current `Visible` value of the search panel on each call and passes it
                /// to `agp`.
                /// </summary>
                private void ToolsPnlRechercheStatus() => agp(((FormStandard)this.Form).pnlRecherche.Visible);
                private void tbiRefresh_Click()
                {
                        // Refresh reruns the full `InitForm`. The toolbar and menu versions make
                        // the same call.
                        this.InitForm();
                }
                private void tbiClose_Click()
                {
                        // Closing disposes this manager; the menu handler below does the same.
                        this.Dispose();
                }

                private void tmiRefresh_Click()
                {
                        this.InitForm();
                }
                private void tmiClose_Click()
                {
                        this.Dispose();
                }


                private void tbiCancel_Click()
                {
                        // The toolbar, menu and button cancel handlers all make this same call.
                        this.Enable_BtnCancel(true);
                }
                private void tbiSave_Click()
                {
                        // The three save handlers share this body, so a change here should be
                        // repeated in the other two.
                        this.Enable_BtnSave(true);
                }

                private void tmiCancel_Click()
                {
                        this.Enable_BtnCancel(true);
                }

                private void tmiSave_Click()
                {
                        this.Enable_BtnSave(true);
                }

                private void btiCancel_Click()
                {
                        this.Enable_BtnCancel(true);
                }
                private void btiSave_Click()
                {
                        this.Enable_BtnSave(true);
                }

                #endregion
        }
}
