/*
 * Swaps the managed child form shown in the main ribbon window, restores the window when that form
 * is disposed, and runs startup checks on the database and the evaluation licence.
 * ChangeCurrentManagedForm disables the ribbon menu and language buttons, hooks the new form's
 * events, loads its bar manager, title and ribbon panel, then docks its user control into panel1
 * and raises an Open change. When the current form is disposed, the handler releases its licence
 * lock, unhooks it and removes it from bradavanManagedForm. It then either shows the last
 * remaining entry or, if none is left, re-enables the menu and applies any pending menu reload.
 * SqlDataBaseExplorer can show a database picker, refuses unsuitable databases and SQL Server
 * versions below 14, and runs LicenceEval on a first start.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using Core = ValvoNia;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Lock;
using NormeLin.Base.Lock_Licence;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace Jalvavel.Forms.Data
{
    public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
    {
        #region Methodes
        /// <summary>
        /// Precondition: newManagedForm must be non-null and must not already be current. Either
        /// case throws ArgumentException before any UI state is touched.
        /// </summary>
        private void ChangeCurrentManagedForm(ManagedForm newManagedForm)
        {
            if (newManagedForm == null)
            {
                throw new ArgumentException();
            }
            else if (newManagedForm == currentManagedForm)
            {
                throw new ArgumentException();
            }

            RemoveVideControl();
            AddVideControl();

            // Save old form
            ManagedForm oldManagedForm = currentManagedForm;

            // Layout is suspended so the control changes below are applied together when
            // ResumeLayout runs inside the block further down.
            Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            Form.SuspendLayout();

            // Language switching and the ribbon menu stay disabled while a managed form is shown.
            // The disposed handler re-enables them only once bradavanManagedForm is empty.
            Form.btnLangue.Enabled = false;
            Form.btnLangueNotifyIcon.Enabled = false;

            EnableRibbonMenu(false);
            ApplyUserGroupParameters(false);

            Form.lblStatus.Text = "";

            // Clear removes every shortcut of btnQuit, not only Ctrl+Q. The disposed handler adds
            // Ctrl+Q back when the last form closes.
            if (Form.btnQuit.Shortcuts.Contains(eShortcut.CtrlQ))
            {
                Form.btnQuit.Shortcuts.Clear();
            }

            // Assigned before the event hookup and load_Manager, because those read
            // currentManagedForm rather than the parameter.
            currentManagedForm = newManagedForm;

            // Change Event
            currentManagedForm.Disposed += new EventHandler(currentManagedForm_Disposed);
            // Each subscription here, including Disposed above, is undone with the same handler in
            // currentManagedForm_Disposed. An event added here must also be removed there so a
            // closed form no longer calls into this manager.
            currentManagedForm.StateStringChanged += new StateStringChangedEventHandler(SpFormManager_StateStringChanged);
            currentManagedForm.StartProgressBar += new StartProgressBarHandler(currentManagedForm_StartProgressBar);
            currentManagedForm.EndProgressBar += new EventHandler(SpFormManager_ProgressEnded);
            currentManagedForm.PerformStep += new EventHandler(SpFormManager_StepCompleted);
            currentManagedForm.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(currentManagedForm_ProgressChanged);
            currentManagedForm.SpDisposing += new EventHandler(currentManagedForm_SpDisposing);

            // Change Manager
            load_Manager();

            // Change SpManagedForm ribbon bar and form title
            changeCurrentManagedFormTitle();

            // content is the same object whose GroupTitle changeApplicationBarName sets to the
            // translated word Menu.
            currentManagedForm.RibbonToolPanel.Load(Form.ribbonControl, content);

            // Resize UserControl
            currentManagedForm.GetUserControl().Dock = DockStyle.Fill;
            // The control is sized to panel1 and created before it is parented to panel1 below.
            currentManagedForm.GetUserControl().Size = Form.panel1.Size;
            currentManagedForm.GetUserControl().CreateControl();

            if (currentManagedForm != null)
            {
                // Change Form
                Form.panel1.Controls.Add(currentManagedForm.GetUserControl());

                Form.ResumeLayout();
                Form.Refresh();

                currentManagedForm.GetUserControl().Focus();
                // The old form passed here is whatever was current on entry, which may be null.
                OnManagedFormChanged(new ManagedFormChangedEventArgs(oldManagedForm, currentManagedForm, ManagedFormChangedAction.Open));
            }

            Form.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        /// <summary>
        /// Load Menu
        /// </summary>
        private void load_Manager()
        {
            // currentManagedForm is dereferenced without a null check, so this must only run while
            // a form is current.
            barManager = currentManagedForm.GetBarManager();
            barManager.ParentForm = Form;
        }

        private void changeCurrentManagedFormTitle()
        {

            // With no current form the title becomes empty, which is how the title is cleared when
            // the last form closes.
            currentFormTitle = (currentManagedForm != null ? currentManagedForm.Titre : string.Empty);
            changeApplicationBarName();
        }
        private void changeApplicationBarName()
        {
            // BuildApplicationTitle(false) supplies the window's base text. A null result leaves
            // the existing text unchanged.
            Func<bool, string> newTitle = new Func<bool, string>(BuildApplicationTitle);

            string TxtTitleOther = newTitle(false);
            if (TxtTitleOther != null)
                Form.BaseText = TxtTitleOther;
            // In the test environment the active border colour and bar1 are set to red, and the
            // ribbon title comes from BuildApplicationTitle(true).
            if (Param.TestEnv)
            {
                Core.UI.Variables.ColorTable.Form.Active.BorderColors = new Color[] { Color.Red };
                Form.bar1.BackColor = Color.Red;
                string TitleColor = newTitle(true);

                if (TitleColor != null)
                    Form.ribbonControl.TitleText = TitleColor;
            }

            content.GroupTitle = Traduction.TradWord("Menu");
            Form.Invalidate();
        }

        private void InitLockLicence()
        {
            // Existing locks for this machine and workstation are deleted before a new lock
            // licence row is added for ThisModule.
            LockFonction.DelVerrou(Env.MachineID);
            Lock_Licence_Factory.DelLockLicenceForWorkstation();
            // dtLock is kept in a field because currentManagedForm_Disposed deletes module rows
            // from this same table.
            dtLock = Lock_Licence_Factory.GetLockForModule(-1, null);
            drLock = Lock_Licence_Factory.AddLockLicence(dtLock, DBNull.Value, ThisModule, null, null, null);
        }
        #endregion

        #region EventHandler
        private void currentManagedForm_Disposed(object sender, EventArgs e)
        {
            // The handler ignores sender and treats currentManagedForm as the form being closed.
            // mformToDispose keeps that form for the Close event after currentManagedForm is
            // replaced.
            ManagedForm mformToDispose = currentManagedForm;

            if (currentManagedForm != null)
            {
                // Each reload is optional: it happens only if the form implements the interface
                // and sets the flag. A menu reload is only flagged and deferred until no form
                // remains, while parameters and translations reload at once.
                IFormSuportReloadMenu formSuportReloadMenu = currentManagedForm as IFormSuportReloadMenu;
                IFormSuportReloadParameters formSuportReloadParameters = currentManagedForm as IFormSuportReloadParameters;
                IFormSuportReloadTrad formSuportReloadTrad = currentManagedForm as IFormSuportReloadTrad;

                if (formSuportReloadMenu != null)
                {
                    if (formSuportReloadMenu.ReloadMenu)
                    {
                        if (menuReloadPending == false)
                        {
                            menuReloadPending = true;
                        }
                    }
                }
                if (formSuportReloadParameters != null)
                {
                    if (formSuportReloadParameters.ReloadParameters)
                    {
                        InitParam();
                        InitParamCompany();
                    }
                }

                if (formSuportReloadTrad != null)
                {
                    if (formSuportReloadTrad.ReloadTrad)
                    {
                        InitTrad();
                    }
                }

                //CloseLock
                LockedModule lm = lockedModuleManager.GetLast();
                // Only the most recent locked module is examined. Its licence row is deleted only
                // if the form's protect key equals that module's key, the row exists,
                // ReleaseLicense succeeds and NbRemainingRef reports zero. The module entry is
                // removed whenever it exists, even if no licence was released.
                if (lm != null)
                {
                    if (currentManagedForm.Function.ProtectKey != Features.NoFeature)
                    {
                        Feature f = currentManagedForm.Function.ProtectKey;
                        if (f == lm.ProtectKey)
                        {
                            //lock In Base (No Singleton)
                            if (lm.LockLicenceModuleRow != null)
                            {

                                if (VelviLor.Manager.ReleaseLicense(f, true))
                                {
                                    if (VelviLor.Manager.NbRemainingRef(f) == 0)
                                    {
                                    Lock_Licence_Factory.DelLockLicence(dtLock, lm.LockLicenceModuleRow);
                                    }
                                }
                            }
                        }
                    }
                    lockedModuleManager.Remove(lm);
                }

                Form.panel1.Controls.Remove(currentManagedForm.GetUserControl());

                // bradavanManagedForm is used as a stack: after this removal its last element
                // becomes current below.
                bradavanManagedForm.Remove(currentManagedForm);

                currentManagedForm.StateStringChanged -= new StateStringChangedEventHandler(SpFormManager_StateStringChanged);
                currentManagedForm.StartProgressBar -= new StartProgressBarHandler(currentManagedForm_StartProgressBar);
                currentManagedForm.EndProgressBar -= new EventHandler(SpFormManager_ProgressEnded);
                currentManagedForm.PerformStep -= new EventHandler(SpFormManager_StepCompleted);
                currentManagedForm.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(currentManagedForm_ProgressChanged);
                currentManagedForm.SpDisposing -= new EventHandler(currentManagedForm_SpDisposing);
                currentManagedForm.Disposed -= new EventHandler(currentManagedForm_Disposed);

                // barManager is cleared so it does not keep the disposed form's manager. It is
                // reassigned below if another form remains.
                barManager = null;
            }
            // Example: with forms A then B in the list, disposing B removes it and makes A current
            // again. A's ribbon tab is enabled and selected, its control is re-added to panel1 and
            // its stored StateString is shown in the status bar.
            if (bradavanManagedForm.Count != 0)
            {
                // Update
                currentManagedForm = bradavanManagedForm[bradavanManagedForm.Count - 1];

                // Reafficher toolBar
                load_Manager();

                // Reafficher le titre de la form
                changeCurrentManagedFormTitle();

                // Reafficher menu correctement
                currentManagedForm.RibbonToolPanel.TabEnabled = true;
                currentManagedForm.RibbonToolPanel.SelectTab();

                // Reafficher form en cours
                Form.panel1.Controls.Add(currentManagedForm.GetUserControl());


                // Reafficher le statut de la form en cours
                Form.lblStatus.Text = currentManagedForm.StateString;
            }
            else
            {
                // No managed form remains, so the main window returns to its menu state.
                Form.btnLangue.Enabled = true;

                //Pour le menu system
                Form.btnLangueNotifyIcon.Enabled = true;

                Form.SuspendLayout();
                EnableRibbonMenu(true);
                ApplyUserGroupParameters(true);
                Form.ResumeLayout();

                //Affichage par defaut de LblStatus
                Form.lblStatus.Text = "";

                // Set to null before changeCurrentManagedFormTitle so the title resets to empty.
                currentManagedForm = null;
                changeCurrentManagedFormTitle();
                barManager = null;

                Form.Refresh();

                // Restores the Ctrl+Q shortcut that was cleared when a form was opened.
                Form.btnQuit.Shortcuts.Add(eShortcut.CtrlQ);

                // The menu rebuild flagged by any closed form runs once, for the current user and
                // company, and the flag is then reset.
                if (menuReloadPending)
                {
                    int userId = CurrentUser.ID;
                    int companyId = CurrentCompany.ID;

                    InitTradUser(userId, companyId);
                    CreateMenu();

                    menuReloadPending = false;
                }

                Form.pnlSpInfo.Resume();
                Form.pnlSpInfoLarge.Resume();

                RefreshInfoPanels();

                // The message panel is refreshed in OnlyRows mode.
                Form.pnlMessage.UpdateData(Core.Base.Enums.UpdateDataMode.OnlyRows);
            }
            // The new form in this event is null when no form remains.
            OnManagedFormChanged(new ManagedFormChangedEventArgs(mformToDispose, currentManagedForm, ManagedFormChangedAction.Close));
        }
        #endregion
        /// <summary>
        /// Returns true only when FirstStart reports a first start and the evaluation licence is
        /// accepted. Cancellation and version exceptions propagate by type; any other failure is
        /// logged and replaced by a generic Login START exception.
        /// </summary>
        private bool SqlDataBaseExplorer()
        {
            bool bRetour = false;
#region SqlDataBaseExplorer
            try
            {
                // The database picker is shown only when TimeSelectDB is positive. Cancelling it
                // logs the event and throws SpStartCanceledException.
                if (Variables.TimeSelectDB > 0)
                    MultiThreading.InvokeMethod(delegate
                    {
                        using (SqlDataBaseExplorerDialogue frm = new SqlDataBaseExplorerDialogue())
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;

                            if (frm.ShowDialog() == DialogResult.Cancel)
                            {
                                Log.WriteLog(Core.Base.Enums.LogEventType.EXCEPTION, "SqlDataBaseExplorer", "Start", "");
                                throw new SpStartCanceledException("SqlDataBaseExplorer");
                            }
                        }
                    });
            }
            catch (Exception ex)
            {
                // A cancellation that reaches this catch is rethrown as a new
                // SpStartCanceledException carrying the same message.
                if (ex is SpStartCanceledException)
                {
                    throw new SpStartCanceledException(ex.Message);
                }
                Log.WriteLog(Core.Base.Enums.LogEventType.EXCEPTION, "Login START", "End", "");
                throw new Exception("Login START");
            }
#endregion
#region VerifServeurVersion
            try
            {
                // Connexion PLM main
                _ = ConnexionManager.PlmMain.Connection;

                // The Connection property is read just above and its value discarded. A database
                // whose name contains Cpn_ or PLM is refused with MsgErrorNotBase.
                if (ConnexionManager.PlmMain.DbName.Contains("Cpn_") || ConnexionManager.PlmMain.DbName.Contains("PLM"))
                {
                    throw new SpDBSeverVersionException("MsgErrorNotBase");
                }

                try
                {
                    // Example: SQLVersion "13.0.5026.0" gives Major 13 and MsgErrorVersion, while
                    // "15.0.2000.5" passes. A string that Version cannot parse falls to the
                    // generic catch, which logs it and throws "Version SQL Invalide".
                    Version SqlServerVer = new Version(Variables.SQLVersion);
                    // Check version
                    if (SqlServerVer.Major < 14)
                    {
                        throw new SpDBSeverVersionException("MsgErrorVersion");
                    }
                }
                catch (SpDBSeverVersionException ex)
                {
                    // Rethrown here so that the catch-all below does not replace MsgErrorVersion
                    // with the generic invalid-version exception.
                    throw ex;
                }
                catch
                {
                    Log.WriteLog(Core.Base.Enums.LogEventType.EXCEPTION, "Version serveur sql : " + Variables.SQLVersion + " non valide pour Plm.Net", "End", "");
                    throw new SpDBSeverVersionException("Version SQL Invalide");
                }

                // On a first start the evaluation licence must be accepted, otherwise startup
                // fails. When FirstStart returns false, no licence check runs and the method
                // returns false.
                if (Company_Factory.FirstStart(false))
                {
                    if (!LicenceEval())
                    {
                        Log.WriteLog(Core.Base.Enums.LogEventType.EXCEPTION, "FirstStart DataBase", "End", "");
                        throw new Exception("FirstStart DataBase");
                    }
                    bRetour = true;
                }
            }
            catch (Exception ex)
            {
                // Only these two exception types pass through unchanged. Everything else,
                // including the FirstStart DataBase failure, is logged and wrapped as Login START.
                if (ex is SpStartCanceledException || ex is SpDBSeverVersionException)
                {
                    throw ex;
                }
                Log.WriteLog(Core.Base.Enums.LogEventType.EXCEPTION, "Login START", "End", "");
                throw new Exception("Login START");
            }
#endregion
            Log.WriteLog(Core.Base.Enums.LogEventType.INFO, "Login", "End", "");
            return bRetour;
        }

        /// <summary>
        /// Runs the evaluation licence dialog on the thread used by MultiThreading. Returns true only for
        /// ResultOk; NotNow and unknown results return false, and an invalid licence cancels
        /// startup.
        /// </summary>
        private bool LicenceEval()
        {
            // bRetour is captured by the anonymous delegate, so the value assigned inside it is
            // what the method returns.
            bool bRetour = false;
            MultiThreading.InvokeMethod(delegate
            {
                using (var spLic = new SpSpLicence())
                {
                    switch (spLic.MyInit(CurrentCompany.Code, CurrentCompany.Name, 0, true))
                    {
                        case SpLicReturn.ErrNotValide:
                            // laisse le btnQuit de panel
                            throw new SpStartCanceledException("Licence d'évaluation non valide ");
                        case SpLicReturn.ResultOk:
                            bRetour = true;
                            break;
                        case SpLicReturn.NotNow:
                        default: break;
                    }
                }
            });
            return bRetour;
        }
    }
}
