// The members of FormStandardForApiManager<T> that its pieces use and that no piece declares: the
// fields behind its properties, buttons and keys, this tree's ManagedForm members (the key
// overloads with an id, the progress and closing events, CloseAction and the bool Dispose), the
// modal opening of a sub-screen (OpenModalManagedForm, which the Load/Shown/Closed handlers of piece .Constructor serve), and
// the routines whose bodies did not come with the commit (these throw).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin.Base.Users;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Data
{
    public abstract partial class FormStandardForApiManager<T>
    {
        #region Fields

        // The company, the DPI of the screen, the parent screen, the rights of SetDroits (function,
        // creation, modification, deletion), the creation mode and the state string with the
        // translated title.
        private int companyId = ValvoNia.Base.CurrentCompany.ID;
        private DpiManager dpiManager;
        private ManagedForm parentForm;
        private Function rightsFunction;
        private bool creationMode, creationAllowed, modificationAllowed, deletionAllowed;
        private string stateString, translatedTitle;

        // The ribbon panel and whether its buttons are on, the read-only switch of the main panel,
        // the tool items disabled while searching and those that were on.
        private RibbonToolPanel ribbonToolPanel;
        private bool ribbonToolPanelEnabled = true;
        private ControlReadOnlyManager readOnlyManager;
        private List<BaseItem> searchDisabledItems, searchEnabledItems;

        // A save running, the next input allowed, the binding sources of the screen and whether
        // they are suspended while saving, delete/next input turned off on purpose.
        private bool saving, savingForNextInput, suspendBindingWhileSaving, deleteNextInputDisabled;
        private List<BindingSource> bindingSources;

        // The keys: their lock flags and the texts handed in by SetCle0/SetCle1.
        private bool key0Locked, key1Locked;
        private string key0Text, key1Text;

        // Modal; each button keeps the state asked for and a hard disable: New, Save, Print,
        // NextDbInput, Delete, Cancel.
        private bool modal, btnNewEnabled, btnNewDisabled, btnSaveEnabled, btnSaveDisabled, btnPrintEnabled, btnPrintDisabled, btnNextDbInputEnabled, btnNextDbInputDisabled, btnDeleteEnabled, btnDeleteDisabled, btnCancelEnabled, btnCancelDisabled;

        // The control focused first, the sub-screen opened from this one, the current user's row.
        private Control firstFocusedControl;
        private SpFormManager<SpForm> openedFormManager;
        private ManagedForm openedForm;
        private Users_Row currentUserRow;

        // Closed, save enabled, state string, progress and messaging handlers; the last action.
        private EventHandler closedHandler, saveEnabledHandler, queryShowMessagerieHandler;
        private StateStringChangedEventHandler stateStringChangedHandler;
        private ProgressChangedEventHandler progressChangedHandler;
        private FormStandardAction lastAction;

        // The screens' managers add and remove mandatory fields and suspend the save buttons themselves.
        protected ChampObligatoire champObligatoire;
        private MultiThreading threading;
        private FormRetour formReturnValue;
        private bool deleting, isReadOnly, isClosing;
        // 053's certify-trackings screen asks whether its record was saved before it confirms a close or a cancel.
        protected bool hasSaved;
        protected bool suspendEnableSaveButtons;

        #endregion

        #region Sub-screen

        /// <summary>
        /// Opens a screen in a modal window (another version's member; the stock screens of 053 call it). The window's
        /// manager and the screen are kept (openedFormManager, openedForm) for FormStandardManager_Load/Shown/Closed, which hand them to
        /// OnOpenFormLoad/Shown/Closed. A function given sets the screen's rights; disableNextDbInput turns its
        /// delete/next input off.
        /// </summary>
        protected void OpenModalManagedForm(ManagedForm managedForm, Function function = null, bool disableNextDbInput = false)
        {
            if (function != null)
            {
                managedForm.SetDroits(function);
            }
            if (disableNextDbInput)
            {
                managedForm.DisableDeleteNextInput();
            }
            managedForm.ParentForm = this;
            if (!managedForm.IsLoad)
            {
                managedForm.Load();
            }

            openedForm = managedForm;
            openedFormManager = new SpFormManager<SpForm>();
            openedFormManager.Form.Load += FormStandardManager_Load;
            openedFormManager.Shown += FormStandardManager_Shown;
            openedFormManager.FormClosed += FormStandardManager_Closed;
            openedFormManager.Load();
            openedFormManager.PositionneEtAfficheFormCenterScreen(managedForm);
            openedFormManager.ShowDialog();
        }

        #endregion

        #region ManagedForm

        public event StateStringChangedEventHandler StateStringChanged
        {
            add { stateStringChangedHandler += value; }
            remove { stateStringChangedHandler -= value; }
        }

        public event EventHandler Closed
        {
            add { closedHandler += value; }
            remove { closedHandler -= value; }
        }

        public event StartProgressBarHandler StartProgressBar;

        public event EventHandler EndProgressBar;

        public event EventHandler PerformStep;

        public event EventHandler SpDisposing;

        public void SetCle0(string sText, int iId)
        {
            SetCle0(sText, iId, false);
        }

        /// <summary>
        /// The select box of the key holds entities, not ids: the text is handed on as the key's
        /// text (SetCle0(string, bool)).
        /// </summary>
        public void SetCle0(string sText, int iId, bool lockValue)
        {
            SetCle0(sText, lockValue);
        }

        public void SetCle1(string sText, bool lockValue)
        {
            SetCle1(sText);
            key1Locked = lockValue;
            ApplyCleValues();
        }

        public void SetCle1(string sText, int iId)
        {
            SetCle1(sText, iId, false);
        }

        public void SetCle1(string sText, int iId, bool lockValue)
        {
            SetCle1(sText, lockValue);
        }

        /// <summary>
        /// Closes the screen: its bars, the bar manager and the ribbon panel are released, the
        /// disposing handlers told, the screen hidden (unless modal) and the closed handlers told.
        /// </summary>
        public void CloseAction()
        {
            CloseBarInBarManager();
            LogOut();
            Form.barManager.Dispose();
            SpDisposing?.Invoke(this, EventArgs.Empty);
            if (!modal)
            {
                Form.Hide();
            }
            Form.ecCle0.GotFocus -= new EventHandler(ecCle0_GotFocus);
            threading = null;
            ribbonToolPanel?.Dispose();
            ribbonToolPanel = null;
            base.Dispose();
            OnClosed();
        }

        /// <summary>
        /// Asks to close the screen (Action_Quit, the failure of a new entry): with a change
        /// pending, the user is asked whether to save it; true once the screen is closed.
        /// </summary>
        public new bool Dispose()
        {
            if (Form == null || !Form.Enabled)
            {
                return false;
            }
            if (Form.tsBtnSave.Enabled)
            {
                var answer = ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Voulez-vous enregistrer les modifications ?"), "ERP", SP_Message_Image.Information, MessageBoxButtons.YesNoCancel);
                if (answer == DialogResult.Cancel)
                {
                    return false;
                }
                if (answer == DialogResult.Yes)
                {
                    if (!Form.Validate())
                    {
                        return false;
                    }
                    Action_Save();
                    if (Form.errorProviderForm.HasError)
                    {
                        return false;
                    }
                }
            }
            FermetureFiche();
            return Form == null || !Form.Visible || modal;
        }

        #endregion

        #region Routines

        /// <summary>
        /// The read-only state of the record (GetReadOnlyState, after each open or new): the main
        /// panel and its controls, the lock icon and the save, cancel and delete buttons follow it.
        /// </summary>
        private bool ReadOnlyState
        {
            get => isReadOnly;
            set
            {
                isReadOnly = value;
                SetControlsEditable(!value);
                Form.pbLock.Visible = value;
                if (value)
                {
                    Enable_BtnSave(false);
                    Enable_BtnCancel(false);
                    Enable_BtnDelete(false);
                }
            }
        }

        /// <summary>
        /// The tool items registered by ToolsVisualisationDisable are on only outside the search.
        /// </summary>
        private void Recherche_Visible(bool bVisible)
        {
            Recherche_SwitchBtnMenuActsStatut(bVisible);
        }

        /// <summary>
        /// The keys are enabled or not (a locked key stays off).
        /// </summary>
        private void Recherche_Enable(bool bEnable)
        {
            Recherche_SwitchClesStatut(bEnable);
        }

        /// <summary>
        /// While the keys are entered the record panel cannot be edited.
        /// </summary>
        private void Recherche_Editable(bool bEditable)
        {
            readOnlyManager.ReadOnly = !bEditable;
        }

        /// <summary>
        /// The keys take their lock state (SetCle0/SetCle1 with lockValue).
        /// </summary>
        private void ApplyCleValues()
        {
            Recherche_SwitchClesStatut();
        }

        private void Dockable_NewInput(bool bNewInput)
        {
            Recherche_SwitchClesStatut(bNewInput);
        }

        private void Dockable_BarCancel(bool bEnable)
        {
            Enable_BtnCancel(bEnable);
        }

        private void Dockable_BarSave(bool bEnable)
        {
            Enable_BtnSave(bEnable);
        }

        private void Dockable_BarNew(bool bEnable)
        {
            Enable_BtnNew(bEnable);
        }

        private void EnableNextDbInputButton(bool bEnable)
        {
            Enable_BtnNextDbInput(bEnable);
        }

        private void EnableDeleteButton(bool bEnable)
        {
            Enable_BtnDelete(bEnable);
        }

        protected void SetControlsEditable(bool bEditable)
        {
            readOnlyManager.ReadOnly = !bEditable;
        }

        /// <summary>
        /// Back to an existing record (after a cancel): delete is offered when allowed.
        /// </summary>
        private void SwitchToExistingMode(bool canDelete)
        {
            Enable_BtnDelete_WithCtrlKey(canDelete);
            Enable_BtnPrint(true);
        }

        /// <summary>
        /// The select boxes of the panel drop the entities they hold, so that they are read again.
        /// </summary>
        private void LoadControlsWithDynamicEntities(Control panel)
        {
            ClearControlsList(panel);
        }

        /// <summary>
        /// The ribbon's tool panel follows RibbonToolPanelEnable.
        /// </summary>
        private void ApplyEnabledItemPanels()
        {
            if (ribbonToolPanel != null)
                ribbonToolPanel.TabEnabled = ribbonToolPanelEnabled;
        }

        /// <summary>
        /// Before a record is opened or created: the select boxes drop their entities and are
        /// marked validated.
        /// </summary>
        private void New_SetComboBox_Datasource()
        {
            ClearControlsList(Form.pnlPrincipal);
        }

        private void New_Libel()
        {
            ClearControlTag();
        }

        /// <summary>
        /// The record is shown: the main panel appears, the keys are locked while it is open, the
        /// bindings are counted, and print and delete are offered for an existing record.
        /// </summary>
        private void New_Data()
        {
            Form.pnlPrincipal.Visible = true;
            Recherche_SwitchClesStatut(false);
            BindBtnAccess();
            Enable_BtnNew(false);
            Enable_BtnPrint(!CreationMode);
            Enable_BtnDelete_WithCtrlKey(!CreationMode && deletionAllowed && !isReadOnly);
            ActiveControl();
        }

        private void Do_AfterActions()
        {
            MajToolButton();
            Recherche_Visible(true);
        }

        /// <summary>
        /// The end of a save, on the screen's thread: the follow-up of AfterSave, the buttons back
        /// off after a save, then the other controls.
        /// </summary>
        private void EndSave(bool saveOk, SaveResult saveResult, bool fromTask)
        {
            InvokeMethod(() =>
            {
                if (fromTask)
                    Form.Cursor = Cursors.Arrow;

                AfterSave(saveOk, saveResult);
                if (saveOk)
                {
                    Enable_BtnSave(false);
                    Enable_BtnCancel(false);
                    RaiseSaveEnabled();
                }
                EndSaveEnableOtherControls();
            });
        }

        /// <summary>
        /// The second key entered: the record is opened or created.
        /// </summary>
        private void AddItem_Click()
        {
            AddNew();
        }

        /// <summary>
        /// The screen is shown: the keys are reset, or the record opens at once without a search
        /// panel.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            FormStandardManager_Activated(sender, e);
        }

        private void TsBtnMessage_Click(object sender, EventArgs e)
        {
            queryShowMessagerieHandler?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
