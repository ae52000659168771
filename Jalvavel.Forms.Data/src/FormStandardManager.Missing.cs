// The members of FormStandardManager<T> that its pieces use and that no piece declares: its constructor, the fields
// behind its properties, buttons, keys and history, the ManagedForm members, the routines whose bodies did not come
// with the commit (written from FormStandardForApiManager's, or throwing where nothing shows their work), and the modal
// opening of a sub-screen.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Data
{
    public partial class FormStandardManager<T>
    {
        #region Fields

        // Each button keeps the state asked for (btnNewEnabled, btnSaveEnabled, ...) and a hard disable (btnNewDisabled, btnSaveDisabled, ...):
        // New, Save, Cancel, Undo, Redo, Delete, Print, NextDbInput.
        private bool btnNewEnabled, btnNewDisabled, btnSaveEnabled, btnSaveDisabled, btnCancelEnabled, btnCancelDisabled, btnUndoEnabled, btnUndoDisabled, btnRedoEnabled, btnRedoDisabled, btnDeleteEnabled, btnDeleteDisabled, btnPrintEnabled, btnPrintDisabled, btnNextDbInputEnabled, btnNextDbInputDisabled;

        // The two keys: their lock flags, values, key ids, whether the key picked is new, and
        // whether the key boxes are enabled.
        private bool m_LockValue0, m_LockValue1;
        private string m_StrValue0 = "";
        private string m_StrValue1 = "";
        private string key0ReturnValue, key1ReturnValue;
        private bool isNewKey;
        private bool keysEnabled;

        // The rights of SetDroits and the AutoCreation the key box had when creation was asked.
        private Function m_Function;
        private bool m_creation, m_modification, m_delete;

        // Another version's names for the same three rights (112's bundle stock and plate scrap managers, 053's
        // flat-standard and tool screens read and set them; the bundle stock screen hands them on to its editor).
        public bool bDroitCreation { get => m_creation; set => m_creation = value; }
        public bool bDroitModification { get => m_modification; set => m_modification = value; }
        public bool bDroitSuppression { get => m_delete; set => m_delete = value; }
        private bool m_AutoCreation;
        private bool m_ManageRightsForm;
        private string m_Text;

        // Save: changed rows before the save and rows written so far, the last percentage
        // reported, the threshold above which the save runs on the worker (50, the example that
        // Action_Save gives), and its flags.
        private int m_iModificationSave, m_iModification, lastSaveProgress;
        private int m_iModificationBulk = 50;
        private bool m_threadSaveEnabled;
        private bool bSave, bSaveForNextInput;
        // A record being created (the report editor of 196, FormCustomReportManager, reads it).
        protected bool bEnCreation;
        private bool m_bDisableNextInput;
        private bool m_bAutoriseSaisieSuivante = true;

        /// <summary>
        /// Bindings are suspended while a save runs on the worker (FormPartManager of 053 sets it).
        /// </summary>
        protected bool SuspendBindingWhenThreadedSave { get; set; }

        private bool _suspendBindingNormeLinBase;

        /// <summary>
        /// Another version's switch (112's users-management screen around its import dialog, 053's project screen around a
        /// table swap): true suspends the bindings of the screen's binding sources, false resumes them, as the threaded
        /// save suspends them.
        /// </summary>
        protected bool SuspendBindingNormeLinBase
        {
            get { return _suspendBindingNormeLinBase; }
            set
            {
                _suspendBindingNormeLinBase = value;
                if (_bindingSources != null)
                    foreach (System.Windows.Forms.BindingSource bindingSource in _bindingSources)
                    {
                        if (value)
                            bindingSource.SuspendBinding();
                        else
                            bindingSource.ResumeBinding();
                    }
            }
        }

        // History (undo/redo): whether it is kept, and the current position (-1: nothing kept).
        private bool undoRedoActivated;
        private int historyIndex = -1;

        // Whether the screen keeps a history for undo/redo (the flag the history methods test); 053's drafter turns it
        // on, its project viewer off (written from those callers).
        protected bool ActivateUndoRedo
        {
            get => undoRedoActivated;
            set => undoRedoActivated = value;
        }

        // Whether the New and Delete buttons are offered: false keeps them off (DisableBtnNew/DisableBtnDelete), as
        // 053's drafter and project viewer ask (written from those callers).
        protected bool ActivateNewDelete
        {
            get => !DisableBtnNew && !DisableBtnDelete;
            set
            {
                DisableBtnNew = !value;
                DisableBtnDelete = !value;
            }
        }

        // Closing requested, modal, the docking of a panel being restored to full screen, the
        // messaging dialog asked for, the ribbon tools button allowed (as FormStandardForApiManager's
        // withRibbon), the first data change seen and the load running.
        private bool closing, modal, restoringDockStates, messagingRequested, ady;
        private bool ribbonToolsAllowed = true;
        private bool firstChangeSeen, loading;

        // The lock of the current record.
        private Verrou recordLockState;

        /// <summary>
        /// The lock taken on the record being modified (the read-only test reads it; 196's FormEditionManager too; 053's FormContractManager sets it).
        /// </summary>
        protected Verrou Verrou { get => _verrou; set => _verrou = value; }

        /// <summary>
        /// True once closing is asked (Action_Quit), as FormStandardForApiManager's IsClosing (053's FormContractManager reads it).
        /// </summary>
        protected bool IsClosing => closing;

        // The tool buttons disabled while a record is modified, and those that were enabled.
        private List<BaseItem> toolItemsToDisable = new List<BaseItem>();
        private List<BaseItem> toolItemsTurnedOff = new List<BaseItem>();

        // The sub-screen opened from this one (OpenModalManagedForm).
        private SpFormManager<SpForm> openedFormManager;
        private ManagedForm openedForm;

        #endregion

        /// <summary>
        /// Makes the parts the screen works with, as FormStandardForApiManager's constructor does: the read-only switch
        /// of the main panel, the ribbon tools panel (its button off), the mandatory fields on the form's error
        /// provider, the first key's focus handler, the database with the handlers CloseAction detaches and the
        /// threading helper, which InitForm and every InvokeMethod go through; then the screen starts at its keys.
        /// </summary>
        public FormStandardManager() : base()
        {
            _controlReadOnlyManager = new ControlReadOnlyManager(Form.pnlPrincipal);
            _ribbonToolPanel = new RibbonToolPanel(this) { EnableToolButton = false };
            _champObligatoire = new ChampObligatoire() { ErrorProvider = Form.errorProviderForm };
            Form.ecCle0.GotFocus += new EventHandler(ecCle0_Validated);

            SpDatabase = new SP_Database();
            SpDatabase.OnSaveError += new SP_Database.SaveError(SpDatabase_SaveError);
            SpDatabase.OnAddTable += new SP_Database.AddTable(SpDatabase_AddTable);
            SpDatabase.TableRemoved += new SP_Database.RemoveTable(SpDatabase_RemoveTable);
            SpDatabase.Validate += new ValidateEventHandler(SpDatabase_Validate);

            threading = new ValvoNia.UI.MultiThreading(Form);
            InitForm();
        }

        #region ManagedForm / SOLVEVAN_SPForms

        public event ProgressChangedEventHandler ProgressChanged;

        public event EventHandler QueryShowMessagerie;

        public event EventHandler SpDisposing;

        public bool FermetureSurAutreSaisie
        {
            get { return Form.FermetureSurAutreSaisie; }
            set { Form.FermetureSurAutreSaisie = value; }
        }

        /// <summary>
        /// True when one item of the tools menu is visible.
        /// </summary>
        public bool HaveTools
        {
            get
            {
                for (int i = 0; i < Form.tsBtnTools.SubItems.Count; i++)
                {
                    if (Form.tsBtnTools.SubItems[i].Visible)
                        return true;
                }
                return false;
            }
        }

        public string StateString => _stateString;

        public string Titre => Form.m_Titre;

        public string Name => Form.Name;

        public ButtonItem BtnTools => Form.tsBtnTools;

        public Icon Icon => Form.m_Icon;

        public string TradTitre => _formTitle;

        public RibbonToolPanel RibbonToolPanel => _ribbonToolPanel;

        public Function Function => m_Function;

        public ManagedForm ParentForm
        {
            get { return _managedFormParent; }
            set { _managedFormParent = value; }
        }

        #endregion

        #region Routines

        protected virtual void OnStateStringChanged(string stateString)
        {
            StateStringChanged?.Invoke(this, new StateStringChangedEventArgs(stateString));
        }

        /// <summary>
        /// Saves the panel sizes and bar layout (CloseAction logs "SavingLayoutConfig" before calling
        /// it), then tells SpDisposing's handlers that the screen is going.
        /// </summary>
        protected virtual void OnDisposing()
        {
            SaveBarManagerConfig();
            SpDisposing?.Invoke(this, EventArgs.Empty);
        }

        private void SetBtnDelVisible(bool visible)
        {
            Form.tsBtnDelete.Visible = visible;
        }

        /// <summary>
        /// Cancels the changes entered (the Cancel button, a delete over unsaved changes), as FormStandardForApiManager's
        /// Action_Cancel does. A record being created is given up: the screen goes back to its keys, or closes when it
        /// closes on another input or has no search panel. An existing record gets its data back. The control being
        /// left is not validated on the way. The data is taken back on the cancel worker when there are more changed
        /// rows than a save does inline (m_iModificationBulk), as Action_Save does.
        /// </summary>
        protected void Action_Cancel()
        {
            if (!Form.Enabled)
                return;

            bool causesValidation = false;
            Control activeControl = Form.ActiveControl;
            if (activeControl != null)
            {
                causesValidation = activeControl.CausesValidation;
                activeControl.CausesValidation = false;
            }

            try
            {
                if (bEnCreation)
                {
                    BeforeCancelNew();
                    CancelData();
                    Enable_BtnSave(false);
                    Enable_BtnCancel(false);
                    if (Form.pnlRecherche.Visible && !Form.m_bFermetureSurAutreSaisie)
                    {
                        InitForm();
                    }
                    else
                    {
                        Action_Quit();
                    }
                    AfterCancelNew();
                    if (Form == null)
                        return;
                }
                else
                {
                    BeforeCancel();
                    CancelData();
                    if (_bindingSources != null)
                        foreach (System.Windows.Forms.BindingSource bindingSource in _bindingSources)
                            bindingSource.CancelEdit();
                    Cancel();
                }

                Enable_BtnSave(false);
                Enable_BtnCancel(false);
                Form.errorProviderForm.ClearError();
            }
            finally
            {
                if (causesValidation && activeControl != null)
                    activeControl.CausesValidation = true;
            }
        }

        private void CancelData()
        {
            if ((SpDatabase.GetRowsChangedCount() > m_iModificationBulk) || m_threadSaveEnabled)
                Form.bgwfCancel.RunWorkerAsync();
            else
                SpDatabase.Cancel();
        }

        /// <summary>
        /// The record load (on the load worker, or at once without it), as FormStandardForApiManager's OpenOrNew: the
        /// record is opened or created from the keys, an opened record is locked for this screen (a created one is
        /// locked once saved: Action_Save), the read-only state is set, the screen's own work after the opening runs,
        /// then the record is shown with the keys locked and its binding sources collected.
        /// </summary>
        private void ThreadForm()
        {
            ClearAndOpenNew();

            if (LockStandard != null && LockStandard.Key != null && !bEnCreation)
            {
                _verrou = NormeLin.Base.Lock.LockFonction.AddVerrou(LockStandard.ProgramName, LockStandard.TableName, LockStandard.Key, out m_Lock);
            }

            bool canDelete = m_delete;
            InvokeMethod(() =>
            {
                isReadOnly = GetReadOnlyState(ref canDelete);
                if (isReadOnly)
                    ChangeFormStatus(true);
            });
            AfterOpenAndNew();

            InvokeMethod(() =>
            {
                Form.pnlPrincipal.Visible = true;
                SetKeysEnabled(false);
                SetBtnNewEnabled(false);
                Enable_BtnPrint(!bEnCreation);
                SetBtnDeleteEnabled(!bEnCreation && canDelete && !isReadOnly);
                CollectRightConfirmationBindings();
            });
            FormVisible();
        }

        /// <summary>
        /// Opens or creates the record from the keys picked: a new key creates it under the name typed (with the
        /// first key's id when there are two keys), another opens it by its key ids.
        /// </summary>
        private void OpenOrCreateRecord()
        {
            if (isNewKey)
            {
                SetEnCreation();
                if (!Form.m_ActiveKey2)
                    New(m_StrValue0);
                else
                    New(key0ReturnValue, m_StrValue1);
            }
            else
            {
                if (!Form.m_ActiveKey2)
                    Open(key0ReturnValue);
                else
                    Open(key0ReturnValue, key1ReturnValue);
            }
        }

        private void agp(bool searchPanelVisible)
        {
            throw new NotImplementedException("FormStandardManager.agp (tool state of the search panel): its body did not come with the commit");
        }

        private void DAutoCreation(bool creation)
        {
            throw new NotImplementedException("FormStandardManager.DAutoCreation: its body did not come with the commit");
        }

        /// <summary>
        /// The screen is shown, as FormStandardForApiManager's load runs its activation: without a search panel the
        /// record opens at once; otherwise the first key takes the focus and, when it is the company's key and one
        /// company is in use, that company is chosen in it and hidden (the second key, if any, takes its place), as a
        /// creation asked from the second key does. A failure closes the screen and is logged.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Form.ActiveControl = Form.ecCle0;
                Variables.sNameFormActive = Form.Name;
                if (!Form.pnlRecherche.Visible)
                {
                    InitFormLoading();
                    return;
                }

                if (Form.ecCle0.Table != ValvoNia.Base.Configuration.Constants.TableCompany || CurrentCompany.ID == ValvoNia.Base.Configuration.Constants.IdMultiSociete)
                    return;

                Form.ecCle0.SelectKey(CurrentCompany.Name, CurrentCompany.ID);
                if (Form == null)
                    return;

                Form.ecCle0.Visible = false;
                Form.lblCle0.Visible = false;
                Form.lblInfos.Location = new Point(Form.lblCle1.Location.X, Form.lblCle1.Location.Y);
                if (Form.m_ActiveKey2)
                {
                    Form.ecCle1.Location = new Point(Form.ecCle0.Location.X, Form.ecCle0.Location.Y);
                    Form.lblCle1.Location = new Point(Form.lblCle0.Location.X, Form.lblCle0.Location.Y);
                    Form.ecCle1.Text = "";
                    Form.ActiveControl = Form.ecCle1;
                }
            }
            catch (Exception ex)
            {
                Action_Quit();
                Log.WriteLog(ex, "Form closing", "", false);
            }
        }

        /// <summary>
        /// The record can be edited or not, as FormStandardForApiManager's read-only state: the main panel's controls
        /// follow, and a record that cannot be edited offers no save, cancel or delete.
        /// </summary>
        protected virtual void SetEditable(bool editable)
        {
            _controlReadOnlyManager.ReadOnly = !editable;
            if (!editable)
            {
                Enable_BtnSave(false);
                Enable_BtnCancel(false);
                SetBtnDeleteEnabled(false);
            }
        }

        /// <summary>
        /// Opens a screen in a modal window, as FormStandardForApiManager's OpenModalManagedForm does. The window's
        /// manager and the screen are kept (openedFormManager, openedForm) for OnManagedFormLoad/Shown/Closed and the screen's messaging
        /// request, which hand them to OnOpenFormLoad/Shown/Closed and OpenManageFormQueryShowMessagerie. A function
        /// given sets the screen's rights; suspendBinding suspends this screen's bindings (SuspendBindingNormeLinBase)
        /// while the sub-screen is open and resumes them once it is closed.
        /// </summary>
        protected void OpenModalManagedForm(ManagedForm managedForm, bool suspendBinding, Function function)
        {
            OpenModalManagedForm(managedForm, suspendBinding, function, null);
        }

        /// <summary>
        /// Another version's overload that opens the sub-screen under a title (112's bundle stock screen, 053's project
        /// screen call it with a title already translated): the window shows the title as given.
        /// </summary>
        protected void OpenModalManagedForm(ManagedForm managedForm, bool suspendBinding, string title)
        {
            OpenModalManagedForm(managedForm, suspendBinding, null, title);
        }

        private void OpenModalManagedForm(ManagedForm managedForm, bool suspendBinding, Function function, string title)
        {
            if (function != null)
            {
                managedForm.SetDroits(function);
            }
            managedForm.ParentForm = this;
            if (!managedForm.IsLoad)
            {
                managedForm.Load();
            }

            openedForm = managedForm;
            openedFormManager = new SpFormManager<SpForm>();
            openedFormManager.Form.Load += OnManagedFormLoad;
            openedFormManager.Shown += OnManagedFormShown;
            openedFormManager.FormClosed += OnManagedFormClosed;
            managedForm.QueryShowMessagerie += OnManagedFormQueryShowMessagerie;
            if (suspendBinding)
            {
                SuspendBindingNormeLinBase = true;
            }
            try
            {
                openedFormManager.Load();
                openedFormManager.PositionneEtAfficheFormCenterScreen(managedForm);
                if (title != null)
                {
                    openedFormManager.TradTitle = false;
                    openedFormManager.Form.Text = title;
                }
                openedFormManager.ShowDialog();
            }
            finally
            {
                managedForm.QueryShowMessagerie -= OnManagedFormQueryShowMessagerie;
                if (suspendBinding)
                {
                    SuspendBindingNormeLinBase = false;
                }
            }
        }

        /// <summary>
        /// The closure that shows a save error on the form's thread (SpDatabase_SaveError).
        /// </summary>
        private sealed class an
        {
            public NormeLinBaseSaveErrorEventArgs e;

            public void ajh()
            {
                throw new NotImplementedException("FormStandardManager: the save-error display did not come with the commit");
            }
        }

        #endregion
    }
}
