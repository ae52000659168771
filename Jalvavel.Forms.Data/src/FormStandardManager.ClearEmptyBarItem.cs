/*
 * Manages the docking bars and the close sequence of the standard form this manager drives. The
 * bar methods remove empty dock tabs and write panel sizes, bar layout and full-screen state into
 * SpConfiguration under keys built from the form name. AddDockPanel and RemoveDockPanel are event
 * handlers that hand dock panels to a full-screen manager, which is created on first use. Closing
 * runs Dispose, then DoClose, then CloseAction: Dispose asks whether to save, DoClose runs the
 * pre-close hooks, and CloseAction tears down bars, docking, event subscriptions and the database.
 */
#region Imports

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data.Link.Exceptions;
using VelviLor;
using Jalvavel.Logic.Objects;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
#endregion

namespace Jalvavel.Forms.Data
{
    public partial class FormStandardManager<T> :
        UserControlManager<T>,
        SOLVEVAN_SPForms,
        ManagedForm
        where T : FormStandard
    {
        /// <summary>
        /// Walks every bar of the bar manager and removes each DockContainerItem whose Control is
        /// null or has no child controls, closing its tab first. GetBarManager already returns a
        /// DotNetBarManager, so the pattern match fails only when it returns null.
        /// </summary>
        public void ClearEmptyBarItem()
        {
            if (GetBarManager() is DevComponents.DotNetBar.DotNetBarManager baseObject)
            {
                foreach (var bar in baseObject.Bars)
                {
                    // The items are copied into an array first, because Items.Remove is called
                    // inside the loop and would otherwise change the live collection while it is
                    // being read.
                    var baseItemS = new BaseItem[((CollectionBase)((Bar)bar).Items).Count];
                    ((Bar)bar).Items.CopyTo(baseItemS, 0);
                    var nIndex = 0;
                    while (nIndex < baseItemS.Length)
                    {
                        var baseItem = baseItemS[nIndex];
                        if (baseItem is DockContainerItem)
                        {
                            var dockContainerItem = (DockContainerItem)baseItem;
                            // An item whose Control exists but holds zero controls is treated the
                            // same as one with no Control at all.
                            if (dockContainerItem.Control == null ||
                                dockContainerItem.Control.Controls.Count == 0)
                            {
                                // Il n'y a pas d'utilité de le cacher
                                ((Bar)bar).CloseDockTab(dockContainerItem);
                                ((Bar)bar).Items.Remove(baseItem);
                            }
                        }

                        nIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// For each docking-extender entry that has a dock panel, stores the panel size under the
        /// entry's ConfigSerializationName, then saves the bar layout. When DockingExtender is
        /// null, neither the sizes nor the layout are written.
        /// </summary>
        private void SaveBarManagerConfig()
        {
            if (((FormStandard)Form).DockingExtender != null)
            {
                foreach (var controlNExtProp in
                         ((FormStandard)Form).DockingExtender.ControlsNExtProps())
                {
                    var value    = controlNExtProp.Value;
                    var dockPanel = value.DockPanel;
                    if (dockPanel != null)
                    {
                        SaveSizeOf(value.ConfigSerializationName, dockPanel.Size);
                    }
                }

                GetLayout();
            }
        }

        private void SaveSizeOf(string sharedSize, Size pnlSize)
        {
            // Width and height are joined with a colon, so a 300 by 200 panel is stored as
            // "300:200".
            var sValueToSave = pnlSize.Width + ":" + pnlSize.Height;
            SpConfiguration.SetAttribute(sharedSize, sValueToSave, true);
        }

        /// <summary>
        /// Writes the bar layout and bar state definitions under "&lt;FormName&gt;_LayoutBarsSize"
        /// and "&lt;FormName&gt;_BarsState". When a docking extender exists, it also records
        /// whether full-screen docking is active and the full-screen flag of each dock panel.
        /// </summary>
        private void GetLayout()
        {
            if (GetBarManager() != null)
            {
                // This is set before Definition is read on the next lines, so that the stored
                // definition covers dock documents too.
                GetBarManager().IncludeDockDocumentsInDefinition = true;

                SpConfiguration.SetAttribute($"{Form.Name}_LayoutBarsSize", GetBarManager().LayoutDefinition, true);
                SpConfiguration.SetAttribute($"{Form.Name}_BarsState", GetBarManager().Definition, true);
                if (((FormStandard)Form).DockingExtender != null)
                {
                    // A live full-screen manager means some panels are in full-screen mode. In
                    // that case "_config" is "1", the manager's dock string is kept, and each
                    // panel stores "1" or "0" from its IsFullScreen flag. For example, a
                    // full-screen panel "P" on form "Frm" writes "1" under "Frm_dockPanel:P".
                    if (_formFullScreenManager != null)
                    {
                        // On sauvegarde les Dockings simples
                        SpConfiguration.SetAttribute($"{Form.Name}_config", "1", true);
                        SpConfiguration.SetAttribute($"{Form.Name}_fullScreen", _formFullScreenManager.GetDockString(), true);

                        // On sauvegarde les dockings spdockpanel
                        var argser = ((FormStandard)Form).DockingExtender.GetControlsProperties();
                        if (argser != null)
                        {
                            foreach (var tupEltNDock in argser)
                            {
                                var dock = tupEltNDock.Item2;
                                if (dock.DockPanel != null)
                                {
                                    if (dock.DockPanel.IsFullScreen)
                                    {
                                        SpConfiguration.SetAttribute($"{Form.Name}_dockPanel:{dock.ConfigSerializationName}", "1", true);
                                    }
                                    else
                                    {
                                        SpConfiguration.SetAttribute($"{Form.Name}_dockPanel:{dock.ConfigSerializationName}", "0", true);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // On sauvegarde les Dockings simples
                        SpConfiguration.SetAttribute($"{Form.Name}_config", "0", true);
                        // Without a full-screen manager, the dock string is cleared and every
                        // panel is written as "0", whatever its own IsFullScreen value.
                        SpConfiguration.SetAttribute($"{Form.Name}_fullScreen", string.Empty, true);

                        // On sauvegarde les dockings spdockpanel
                        var argser1 = ((FormStandard)Form).DockingExtender.GetControlsProperties();
                        if (argser1 != null)
                        {
                            foreach (var tupo in argser1)
                            {
                                var dock = tupo.Item2;
                                if (dock.DockPanel != null)
                                {
                                    SpConfiguration.SetAttribute($"{Form.Name}_dockPanel:{dock.ConfigSerializationName}", "0", true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler that responds only when the sender is a DockPanel. The first call creates
        /// the full-screen manager, then loads and shows it, and later calls reuse that instance.
        /// Only a panel that is not visible is handed to the manager, together with the current
        /// restoringDockStates flag, and its state button is disabled while the manager holds it.
        /// </summary>
        private void AddDockPanel(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (sender is DockPanel)
                {
                    var dock = (DockPanel)sender;
                    if (_formFullScreenManager == null)
                    {
                        _formFullScreenManager = new FormFullScreenManager((UserControl)Form);
                        ((ObjectManager<FormFullScreen>)_formFullScreenManager).Load();
                        ((FormManager<FormFullScreen>)_formFullScreenManager).Show();
                    }
                    if (dock is DockPanel)
                    {
                        if (!dock.Visible)
                        {
                            if (dock.StateButton != null)
                            {
                                ((BaseItem)dock.StateButton).Enabled = false;
                            }
                            _formFullScreenManager.AddDockPanel(dock, restoringDockStates);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for a DockPanel leaving full-screen mode. If the panel is visible, its
        /// state button is enabled again and checked. Its dock item is then selected.
        /// </summary>
        private void RemoveDockPanel(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (sender is DockPanel)
                {
                    var dock = (DockPanel)sender;
                    if (dock is DockPanel)
                    {
                        if (dock.Visible)
                        {
                            if (dock.StateButton != null)
                            {
                                ((BaseItem)dock.StateButton).Enabled = true;
                                dock.StateButton.Checked           = true;
                            }
                        }
                    }
                    ((BaseItem)dock.DockItem).Selected = true;
                    // Once the manager reports zero panels, the reference is dropped, so the next
                    // AddDockPanel creates and shows a new manager.
                    if (_formFullScreenManager != null)
                    {
                        if (_formFullScreenManager.NbDockPanels == 0)
                        {
                            _formFullScreenManager = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every bar method in this class gets the bar manager through this call, as the form's
        /// barManager field, so a null field turns those methods into no-ops where they check for
        /// it.
        /// </summary>
        public DotNetBarManager GetBarManager()
        {
            return ((FormStandard)Form).barManager;
        }

        /// <summary>
        /// Shows the info label with the given text. Bold is applied by building a new Font from
        /// the current one, and a non-bold call does not reset it, so bold set by an earlier call
        /// stays.
        /// </summary>
        public void SetLblInfos(string sMess, bool bold)
        {
            ((Control)((FormStandard)Form).lblInfos).Visible = true;
            ((Control)((FormStandard)Form).lblInfos).Text    = sMess;
            if (bold)
            {
                ((Control)((FormStandard)Form).lblInfos).Font = new Font(((Control)((FormStandard)Form).lblInfos).Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Returns true only when the form was actually closed. It returns false when the user
        /// cancels, when validation or saving fails, when the form is null or disabled, and when an
        /// exception is caught.
        /// </summary>
        public virtual bool Dispose()
        {
            string sForm;
            try
            {
                if (Form != null &&
                    ((Control)Form).Enabled)
                {
                    // If the main panel is hidden, the two key fields are emptied before closing.
                    if (!((Control)((FormStandard)Form).pnlPrincipal).Visible)
                    {
                        ((Control)((FormStandard)Form).ecCle0).Text = "";
                        ((Control)((FormStandard)Form).ecCle1).Text = "";
                    }
                    // An enabled save button is what triggers the save prompt. Without it, the
                    // form closes directly with DoClose(false).
                    if (((BaseItem)((FormStandard)Form).tsBtnSave).Enabled)
                    {
                        // Cancel is offered only when Manager.KeyUnplugged is false. Otherwise the
                        // user can answer only Yes or No.
                        var where = ElnoRa.MessageBox.Show(Traduction.TradWord("Voulez-vous enregistrer les modifications ?"), "ERP", SP_Message_Image.Information, !Manager.KeyUnplugged ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo);

                        switch (where)
                        {
                            case DialogResult.Yes:
                                try
                                {
                                    // On Yes, the form must validate, and after Action_Save the
                                    // error provider must hold no error. Only then is the form
                                    // closed.
                                    if (Form.Validate())
                                    {
                                        Action_Save();
                                        if (!((FormStandard)Form).errorProviderForm.HasError)
                                        {
                                            DoClose();
                                            return true;
                                        }
                                        return false;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(LogEventType.Exception, ex.Message, "", "");
                                    ElnoRa.MessageBox.Show(ex.Message, "ERP", SP_Message_Image.Information, MessageBoxButtons.OK);
                                    return false;
                                }
                            case DialogResult.No:
                                {
                                    DoClose();
                                    return true;
                                }
                            case DialogResult.Cancel:
                                {
                                    return false;
                                }
                        }
                    }
                    else
                    {
                        // Passing false skips BeforeCancelNew, since there is nothing pending to
                        // cancel.
                        DoClose(false);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                sForm = "";
                if (Form != null)
                {
                    sForm = Form.Name;
                }
                else
                {
                    sForm = "Form == null";
                }
                Log.WriteLog(LogEventType.Exception, "Dispose Form" + sForm, "", "");
                Log.WriteLog(LogEventType.Exception, ex.Message, "", "");
                if (ex.InnerException != null)
                {
                    Log.WriteLog(LogEventType.Exception, ex.InnerException.Message, "", "");
                }
            }
            return false;
        }

        /// <summary>
        /// With andSave true on a new key, BeforeCancelNew runs first. BeforeClose runs only when
        /// the main panel is visible. The lock reference is then dropped and CloseAction performs
        /// the teardown.
        /// </summary>
        private void DoClose(bool andSave = true)
        {
            if (andSave)
            {
                if (isNewKey)
                {
                    BeforeCancelNew();
                }
            }
            if (((Control)((FormStandard)Form).pnlPrincipal).Visible)
            {
                BeforeClose();
            }
            if (m_Lock != null)
            {
                m_Lock = null;
            }
            CloseAction();
        }

        /// <summary>
        /// Teardown order: close the bar, log out, dispose the docking extender and the bar
        /// manager, raise OnDisposing, then hide the form. After that it unhooks events, releases
        /// fields, calls base.Dispose, disposes the database and finally raises OnClosed. OnClosed
        /// comes last, after all of this is released.
        /// </summary>
        public void CloseAction()
        {
            CloseBarInBarManager();
            LogOut();
            Log.WriteLog(LogEventType.TraceDev, "CloseForm", "", "");

            if (((FormStandard)Form).DockingExtender != null)
            {
                Log.WriteLog(LogEventType.TraceDev, "SavingDock Dockmanager", "", "");
                ((Component)((FormStandard)Form).DockingExtender).Dispose();
                Log.WriteLog(LogEventType.TraceDev, "SavedDock Dockmanager", "", "");
            }

            ((Component)((FormStandard)Form).barManager).Dispose();

            Log.WriteLog(LogEventType.TraceDev, "SavingLayoutConfig", "", "");
            OnDisposing();

            // A form marked through SetModal is not hidden here.
            if (!modal)
            {
                Form.Hide();
            }

            ((Control)((FormStandard)Form).ecCle0).GotFocus -= new EventHandler(ecCle0_Validated);
            // The database event handlers are removed before base.Dispose and SpDatabase.Dispose
            // run, so no save or table event reaches this manager during disposal.
            if (SpDatabase != null)
            {
                SpDatabase.OnSaveError -= new SP_Database.SaveError(SpDatabase_SaveError);
                SpDatabase.OnAddTable  -= new SP_Database.AddTable(SpDatabase_AddTable);
                SpDatabase.TableRemoved     -= new SP_Database.RemoveTable(SpDatabase_RemoveTable);
                SpDatabase.Validate         -= new ValidateEventHandler(SpDatabase_Validate);
            }

            _champObligatoire = null;

            threading = null;

            _ribbonToolPanel.Dispose();
            _ribbonToolPanel = null;

            // base.Dispose runs before the database is disposed and cleared.
            base.Dispose();
            if (SpDatabase != null)
            {
                SpDatabase.Dispose();
            }

            SpDatabase = null;

            OnClosed();
        }

        public void SetModal()
        {
            modal = true;
        }

        /// <summary>
        /// By default the message goes through Traduction.TradWord before it is attached to the
        /// control. Pass trad false for text that is already final.
        /// </summary>
        public void SetError(Control ctrl, string sMessage, bool trad = true)
        {
            if (trad)
            {
                ((FormStandard)Form).errorProviderForm.SetError(ctrl, Traduction.TradWord(sMessage));
            }
            else
            {
                ((FormStandard)Form).errorProviderForm.SetError(ctrl, sMessage);
            }
        }

        /// <summary>
        /// Forwards to the overload with true for withPnlPrincipal.
        /// </summary>
        public void DisableForm()
        {
            DisableForm(true);
        }

        public void DisableForm(bool withPnlPrincipal)
        {
            EnableForm(false);
        }

        public void EnableForm()
        {
            EnableForm(true);
        }
    }
}
