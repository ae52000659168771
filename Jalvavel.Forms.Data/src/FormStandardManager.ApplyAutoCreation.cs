/*
 * Connects a generic screen manager to its form: toolbar clicks, data-table change events,
 * background save and cancel work, and events from a sub-screen it opened. Toolbar handlers
 * forward to the Action_* methods, and the editing commands run only while Form.Enabled is true.
 * Table change events end the opening phase by enabling the form and requesting OpeningEnd through
 * InvokeMethod. The binding walk gathers distinct BindingSources from the whole control tree into
 * _bindingSources once. The connected user row is cached in UserConnected and supplies the
 * password and domain. The messagingRequested flag links the messaging request from a sub-screen
 * to the restore done when it closes.
 */
namespace Jalvavel.Forms.Data
{
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using NormeLin;
    using NormeLin.Base.Users;
    using Jalvavel.Forms.Data.Link.Exceptions;
    using Jalvavel.Processes.Api.BackendApi;
    using Jalvavel.Processes.Base.BackendApi;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;
    using static Jalvavel.Forms.Data.FormStandard;
    using Traduction = ValvoNia.Base.Traduction;

    public partial class FormStandardManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ManagedForm where T : FormStandard
    {
        /// <summary>
        /// Only a box that already has AutoCreation on is touched: it takes the screen-wide m_creation
        /// value, so that setting can switch creation off but never switch it on for a box that had
        /// it off.
        /// </summary>
        private void ApplyAutoCreation(DBSearchTextBox searchTextBox)
        {
            bool autoCreation;
            if ((searchTextBox.AutoCreation))
            {
                autoCreation = true;
            }
            else
            {
                autoCreation = false;
            }
            if (autoCreation)
            {
                // Example: a box with AutoCreation true and m_creation false ends up false. A box
                // with AutoCreation false is skipped, so it stays false even when m_creation is
                // true.
                searchTextBox.AutoCreation = m_creation;
            }
        }

        /// <summary>
        /// Column changes are treated as the sign that the screen's data has arrived. While firstChangeSeen is
        /// false and loading is false, each change re-enables the form, restores the default cursor and
        /// raises OpeningEnd.
        /// </summary>
        private void OnTableColumnChanged(global::System.Object sender, global::System.Data.DataColumnChangeEventArgs e)
        {
            bool firstIn;
            if (!(firstChangeSeen))
            {
                firstIn = true;
            }
            else
            {
                firstIn = false;
            }
            // This handler reads firstChangeSeen and loading but never changes either one, so
            // every change that passes this gate repeats the enabling and the OpeningEnd request.
            if (firstIn)
            {
                bool loadIsFinish;
                if (!(loading))
                {
                    loadIsFinish = true;
                }
                else
                {
                    loadIsFinish = false;
                }
                if (loadIsFinish)
                {
                    // The form updates are handed to InvokeMethod as a delegate rather than made
                    // here directly. DataTable events are raised on whichever thread changes the
                    // table, which need not be the UI thread.
                    InvokeMethod(() =>
                    {
                        base.Form.Enabled = true;
                        base.Form.Cursor = Cursors.Default;
                    });
                    // OpeningEnd is requested after the enabling delegate, so it is queued once
                    // the form has been enabled and its cursor reset.
                    InvokeMethod(new MethodInvoker(base.Form.OpeningEnd));
                }

            }
        }

        /// <summary>
        /// Row changes go through the same firstChangeSeen/loading gate as column changes, so either kind of change
        /// can end the opening phase.
        /// </summary>
        private void OnTableRowChanged(global::System.Object sender, global::System.Data.DataRowChangeEventArgs e)
        {
            bool firstIn;
            if (!(firstChangeSeen))
            {
                firstIn = true;
            }
            else
            {
                firstIn = false;
            }
            // The gate is the same as in OnTableColumnChanged, so the two handlers must be kept in
            // step if the opening condition changes.
            if (firstIn)
            {
                bool loadIsFinish;
                if (!(loading))
                {
                    loadIsFinish = true;
                }
                else
                {
                    loadIsFinish = false;
                }
                if (loadIsFinish)
                {
                    InvokeMethod(() =>
                    {
                        base.Form.Enabled = true;
                        base.Form.Cursor = Cursors.Default;
                    });
                    InvokeMethod(new MethodInvoker(base.Form.OpeningEnd));
                }

            }
        }

        private void OnSaveWorkerDoWork(global::System.Object sender, global::System.ComponentModel.DoWorkEventArgs e)
        {
            // DoWork runs on a thread-pool thread, so the form is not touched here. It is only
            // passed to Save inside the invoker, which is disposed as soon as Save returns.
            using (ControlInvoker invoker = new ControlInvoker(base.Form))
            {
                SpDatabase.Save(invoker);
            }
        }

        private void OnSaveCanceled(global::System.Object sender, global::System.EventArgs e)
        {
            // This stops a save that is already running, unlike OnCancelWorkerDoWork, which calls
            // Cancel on a worker thread.
            SpDatabase.CancelSave();
        }

        private void OnCancelWorkerDoWork(global::System.Object sender, global::System.ComponentModel.DoWorkEventArgs e)
        {
            SpDatabase.Cancel();
        }

        private void OnPanelPrincipalVisibleChanged(global::System.Object sender, global::System.EventArgs e)
        {
            // The panel's visibility is one of the two inputs to the toolbar state, so it is
            // recomputed on every visibility change.
            RefreshToolButtonState();
        }

        /// <summary>
        /// The toolbar buttons are only enabled while the main panel is visible and ribbonToolsAllowed is true.
        /// This runs again whenever the panel visibility changes.
        /// </summary>
        private void RefreshToolButtonState()
        {
            // Example: with the panel visible and ribbonToolsAllowed false, the result is false.
            // Only true and true enables the buttons.
            _ribbonToolPanel.EnableToolButton = base.Form.pnlPrincipal.Visible && ribbonToolsAllowed;
        }

        /// <summary>
        /// These handlers for the opened sub-screen pass on the stored manager and form (openedFormManager, openedForm),
        /// so overrides get the pair that was opened rather than the event sender.
        /// </summary>
        private void OnManagedFormShown(global::System.Object sender, global::System.EventArgs e)
        {
            // The sender is ignored. Overrides see the stored pair even if the event comes from
            // another control.
            OnOpenFormShown(openedFormManager,openedForm);
        }

        private void OnManagedFormClosed(global::System.Object sender, global::System.Windows.Forms.FormClosedEventArgs e)
        {
            OnOpenFormClosed(openedFormManager, openedForm);
        }

        private void OnManagedFormLoad(global::System.Object sender, global::System.EventArgs e)
        {
            OnOpenFormLoad(openedFormManager, openedForm);
        }

        private void OnManagedFormQueryShowMessagerie(global::System.Object sender, global::System.EventArgs e)
        {
            OpenManageFormQueryShowMessagerie(openedFormManager, openedForm);
        }

        /// <summary>
        /// The list is built only on the first call. Bindings added to controls later are not
        /// picked up until _bindingSources is reset to null.
        /// </summary>
        private void CollectRightConfirmationBindings()
        {
            // A null field marks "not built yet". Once the list exists, later calls return at
            // once.
            if (_bindingSources==null)
            {
                _bindingSources = new List<BindingSource>();
                // Only the top-level controls are looked at here. Their descendants are reached
                // through the RightConfirmationAllBindings call at the end of each iteration.
                foreach (var control in Form.Controls)
                {
                    BindingSource currentBindingSource=null;
                    // Case 1 and the default branch with Count above zero do the same thing: only
                    // the first binding's DataSource is used. A control bound to sources A and B
                    // adds only A.
                    switch (((BindingsCollection)((Control)control).DataBindings).Count)
                    {
                        case 1:
                            // The as cast gives null when the DataSource is not a BindingSource,
                            // for example a DataTable bound directly, and such a control adds
                            // nothing.
                            currentBindingSource = ((BindingsCollection)((Control)control).DataBindings)[0].DataSource as BindingSource;
                            if (currentBindingSource != null)
                            {
                                SetRightConfirmationOnControlBindings(currentBindingSource);
                            }
                            break;
                        default:
                            if (((BindingsCollection)((Control)control).DataBindings).Count>0)
                            {
                                currentBindingSource = ((BindingsCollection)((Control)control).DataBindings)[0].DataSource as BindingSource;
                                if (currentBindingSource!=null)
                                {
                                    SetRightConfirmationOnControlBindings(currentBindingSource);
                                }
                            }
                            break;
                    }
                    // Descendants are searched even when the control itself had no usable binding.
                    // Containers such as panels usually have no bindings of their own.
                    RightConfirmationAllBindings((Control)control);
                }
            }
        }

        private void RightConfirmationAllBindings(global::System.Windows.Forms.Control parent)
        {
            BindingSource currentBindingSource = null;
            // Each child gets the same first-binding rule as the top-level controls. The recursion
            // goes as deep as the containers are nested.
            foreach (Control control in ((Control)parent).Controls)
            {
                switch (((BindingsCollection)control.DataBindings).Count)
                {
                    case 1:
                        currentBindingSource = ((BindingsCollection)control.DataBindings)[0].DataSource as BindingSource;
                        if (currentBindingSource != null)
                        {
                            SetRightConfirmationOnControlBindings(currentBindingSource);
                        }
                        break;
                    default:
                        if (((BindingsCollection)control.DataBindings).Count > 0)
                        {
                            currentBindingSource = ((BindingsCollection)control.DataBindings)[0].DataSource as BindingSource;
                            if (currentBindingSource != null)
                            {
                                SetRightConfirmationOnControlBindings(currentBindingSource);
                            }
                        }
                        break;
                }
                // The walk is depth-first. A control with no children ends that branch because its
                // Controls loop does not run.
                RightConfirmationAllBindings(control);
            }

            
        }

        /// <summary>
        /// Keeps _bindingSources free of duplicates by comparing references. Each check scans the list, so the
        /// cost grows with the number of distinct sources.
        /// </summary>
        private void SetRightConfirmationOnControlBindings(global::System.Windows.Forms.BindingSource newBindingSource)
        {
            bool newADD = true;
            // The list must already exist. Both callers shown run only inside the build started by
            // CollectRightConfirmationBindings, after the list has been created.
            foreach (var bindingSource in _bindingSources)
            {
                if (bindingSource==newBindingSource)
                {
                    newADD = false;
                    break;
                }
            }
            if (newADD==true)
            {
                _bindingSources.Add(newBindingSource);
            }
        }

        private void OnNewClick(global::System.Object sender, global::System.EventArgs e)
        {
            Action_New();
        }

        private void OnSaveClick(global::System.Object sender, global::System.EventArgs e)
        {
            Action_Save();
        }

        private void OnCancelClick(global::System.Object sender, global::System.EventArgs e)
        {
            Action_Cancel();
        }

        private void OnDeleteClick(global::System.Object sender, global::System.EventArgs e)
        {
            Action_Delete(null);
        }

        private void OnPrintClick(global::System.Object sender, global::System.EventArgs e)
        {
            Action_Print();
        }

        private void OnNextInputWithSaveClick(global::System.Object sender, global::System.EventArgs e)
        {
            Action_nextInputWithSave();
        }

        private void OnQuitClick(global::System.Object sender, global::System.EventArgs e)
        {
            Action_Quit();
        }

        private void OnCopyClick(global::System.Object sender, global::System.EventArgs e)
        {
            // While Form.Enabled is false the click is ignored. Copy, Cut, Paste, Rename, Edit,
            // Find and NewMessage follow the same rule, while New, Save, Cancel, Delete, Print,
            // Quit, Undo and Redo do not check it.
            if (base.Form.Enabled == true)
            {
                Copy();
            }
        }

        private void OnCutClick(global::System.Object sender, global::System.EventArgs e)
        {
            if (base.Form.Enabled == true)
            {
                Cut();
            }
        }

        private void OnPasteClick(global::System.Object sender, global::System.EventArgs e)
        {
            if (base.Form.Enabled == true)
            {
                Paste();
            }
        }

        private void OnRenameClick(global::System.Object sender, global::System.EventArgs e)
        {
            if (base.Form.Enabled == true)
            {
                Rename();
            }
        }

        private void OnEditClick(global::System.Object sender, global::System.EventArgs e)
        {
            if (base.Form.Enabled == true)
            {
                Edite();
            }
        }

        private void OnFindClick(global::System.Object sender, global::System.EventArgs e)
        {
            if (base.Form.Enabled == true)
            {
                Find();
            }
        }

        private void OnHelpClick(global::System.Object sender, global::System.EventArgs e)
        {
            // Help opens only when a help id is set. Any exception from opening the file is shown
            // in a message box and not passed on to the click event.
            if (base.Form.helpFileManager.HasHelpId == true)
            {
                try
                {
                    base.Form.helpFileManager.OpenHelpFile();
                }
                catch (Exception exception)
                {
                    ElnoRa.Data.MessageBox.Show(exception);
                }
            }
        }

        private void OnNewMessageClick(global::System.Object sender, global::System.EventArgs e)
        {
            if (base.Form.Enabled == true)
            {
                NewMessage();
            }
        }

        private void OnUndoClick(global::System.Object sender, global::System.EventArgs e)
        {
            Action_Undo();
        }

        private void OnRedoClick(global::System.Object sender, global::System.EventArgs e)
        {
            Action_Redo();
        }

        private void SetButtonsEnabled(bool enabled)
        {
            // Disabling records exactly the buttons it switched off, and enabling restores only
            // those. Example: A is enabled and B disabled; false gives toolItemsTurnedOff = [A];
            // true then enables A and leaves B disabled.
            if ((enabled) == false)
            {
                // Calls are expected to alternate false, then true. A second false call in a row
                // clears the list while every button is already off, so the following true call
                // enables none of them.
                toolItemsTurnedOff.Clear();
                foreach (var btn in toolItemsToDisable)
                {
                    if (btn.Enabled == true)
                    {
                        toolItemsTurnedOff.Add(btn);
                        btn.Enabled = enabled;
                    }
                }
            }
            else
            {
                // The list is not cleared here, so a repeated true call enables the same buttons
                // again.
                foreach (var btn in toolItemsTurnedOff)
                {
                    btn.Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// The user row is loaded once and cached in UserConnected. Later changes to the user are not seen
        /// during the life of this manager.
        /// </summary>
        private Users_Row GetCurrentUser()
        {
            // The row is looked up by the current user's ID. If the lookup leaves the field null,
            // the next call queries again.
            if (UserConnected==null)
            {
                UserConnected =Users_Factory.GetById(ValvoNia.Base.CurrentUser.ID).GetFirst();
            }
            return UserConnected;
        }

        protected override string GetUserPassword()
        {
            string retour = null;
            var user = GetCurrentUser();
            // With no user row the password is null.
            if (user != null)
            {
                // This reads the cached field UserConnected rather than the local user variable. It holds
                // the same object because GetCurrentUser has just filled it.
                if (string.IsNullOrWhiteSpace(UserConnected.USR_AD.ToStringValue()) == false)
                {
                    // A user with a non-blank USR_AD gets the value from GetADCustomKey. Otherwise
                    // the stored USR_PWD is returned as a string.
                    retour = user.GetADCustomKey();
                }
                else
                {
                    retour = user.USR_PWD.ToStringValue();
                }
            }
            return retour;
        }

        protected override string GetUserDomain()
        {
            var currentUser = GetCurrentUser();
            if (currentUser == null)
            {
                return null;
            }
            // GetUserDomain shares the cached row with GetUserPassword, so one lookup serves both.
            // It returns USR_AD as a string, or null when there is no user.
            return currentUser.USR_AD.ToStringValue();
        }

        protected override IBackendApiCallerBaseInfo GetNewBackendApiCallerBaseInfo()
        {
            // A new caller info is built on each call from PlmContext with the System role.
            return new BackendApiCallerBaseInfo(PlmContext, ContributorRole.System);
        }

        protected virtual void OnClosed()
        {
            // The null check stops the event from being raised when it has no subscribers. The
            // manager itself is passed as the sender.
            if (Closed != null)
            {
                Closed(this, new EventArgs());
            }
        }

        protected void AlwaysDisplayDockTabOnFillDockSite(bool value)
        {
            // Without a FillDockSite nothing changes. Only the children that are Bar instances are
            // updated.
            if (GetBarManager().FillDockSite != null)
            {
                foreach (var control in GetBarManager().FillDockSite.Controls)
                {
                    Bar bar = control as Bar;
                    if (bar != null)
                    {
                        // bar is declared inside the loop, so each delegate captures its own bar
                        // together with the shared value.
                        InvokeMethod(() =>
                        {
                            bar.AlwaysDisplayDockTab = value;
                        });
                    }
                }
            }
        }

        /// <exception cref="InvalidOperationException"></exception>
        protected DockPanel GetDockPanel(Control control)
        {
            DockPanel dockPanel;
            // Two outcomes are kept apart: a missing DockingExtender throws, while a control with
            // no dock properties returns null.
            if (Form.DockingExtender != null)
            {
                SpDockingExtenderProperties spDockProperties = Form.DockingExtender.GetSpDockProperties(control);
                dockPanel = null;
                if (spDockProperties != null)
                {
                    dockPanel = spDockProperties.DockPanel;
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
            return dockPanel;
        }

        /// <exception cref="ArgumentNullException"></exception>
        protected ManagedForm SendRibbonDroitManager(Function function)
        {
            // A null function throws, but a missing ribbon manager only returns null, so callers
            // must handle a null result.
            if (function != null)
            {
                if (Form.FormRibbonDroitManager != null)
                {
                    return Form.FormRibbonDroitManager.SuperposeForm(function);
                }
                return null;
            }
            throw new ArgumentNullException();
        }

        /// <exception cref="ArgumentNullException"></exception>
        protected void OpenModalFunction(Function function,bool suspendBinding=false)
        {
            if (function!=null)
            {
                Function_Form function_Form = new Function_Form(function);
                if (function_Form!= null)
                {
                    // The created control must implement ManagedForm. Otherwise the as cast gives
                    // null and nothing is opened, with no error.
                    ManagedForm managedForm = function_Form.CreateUserControl() as ManagedForm;
                    if (managedForm!= null)
                    {
                        OpenModalManagedForm(managedForm,suspendBinding);
                    }
                }
            }
            else
            {
                throw new ArgumentNullException();
            }
        }

        protected void OpenModalManagedForm(ManagedForm managedForm, bool suspendBinding=false)
        {
            // The cast of null to Function picks the three-argument overload and tells it that no
            // function is attached.
            OpenModalManagedForm(managedForm, suspendBinding, (Function)null);
        }

        protected virtual void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {

        }

        /// <summary>
        /// messagingRequested is set when the messaging dialog was requested. On close, message creation is
        /// restored on the ribbon manager.
        /// </summary>
        protected virtual void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            // The restore runs only if messaging was requested through
            // OpenManageFormQueryShowMessagerie. The flag is not reset here, so later closes
            // restore again.
            if (messagingRequested==true)
            {
                if (Form.FormRibbonDroitManager!= null)
                {
                    SpFormRibbonDroitManager formRibbonDroitManager = Form.FormRibbonDroitManager;
                    if (formRibbonDroitManager == null)
                    {
                        return;
                    }
                    formRibbonDroitManager.RestoreMessageCreation();
                }
            }
        }

        protected virtual void OnOpenFormLoad(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {

        }

        protected virtual void OpenManageFormQueryShowMessagerie(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            if (Form.FormRibbonDroitManager!=null)
            {
                // The flag is set before the dialog is shown, so that OnOpenFormClosed restores
                // message creation when the sub-screen closes.
                messagingRequested = true;
                SpFormRibbonDroitManager formRibbonDroitManager = Form.FormRibbonDroitManager;
                if (formRibbonDroitManager == null)
                {
                    return;
                }
                formRibbonDroitManager.ShowPlmMessageDialogCreation();
            }
            else
            {
                ((IManagedForm)Form).OnLoadComplete();
            }
        }

        protected void AskUserToSave()
        {
            // Only OK saves, through Action_Save. Cancel or closing the box does nothing. The
            // prompt is translated through TradWord before it is shown.
            if (ElnoRa.MessageBox.Show(Traduction.TradWord("Voulez vous enregistrer les données saisies ?"), "", SP_Message_Image.Interrogation,MessageBoxButtons.OKCancel)==DialogResult.OK)
            {
                Action_Save();
            }
        }

        protected DialogResult AskUserConfirmLossChanges()
        {
            // The prompt is the same as in AskUserToSave but uses the Attention image, and nothing
            // is saved here. The caller decides what to do with the returned DialogResult.
            return ElnoRa.MessageBox.Show(Traduction.TradWord("Voulez vous enregistrer les données saisies ?"), "", SP_Message_Image.Attention, MessageBoxButtons.OKCancel);
        }
    }
}
