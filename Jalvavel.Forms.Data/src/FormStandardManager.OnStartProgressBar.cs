/*
 * Relays progress, key-selection, database and toolbar-button state between this manager and its
 * FormStandard form. The OnStartProgressBar overloads and the other On… methods wrap their
 * arguments in event data and raise the matching events when handlers are attached. Picking a
 * value in ecCle0 or ecCle1 stores it, and ApplyKeySelection then decides whether to load the
 * record. SpDatabase handlers attach table change listeners, report save progress through bgwfSave
 * and route save errors. Each toolbar button keeps two flags: a requested enabled state and a
 * Disable override that forces the button off while it is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin;

namespace Jalvavel.Forms.Data
{
  public partial class FormStandardManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ElnoRa.ManagedForm where T : FormStandard
  {
    public void OnStartProgressBar(int iMax)
    {
      // Event data for a plain start carries only the maximum; handlers receive the manager itself
      // as sender.
      ProgressBarEventArgs e = new ProgressBarEventArgs(iMax);
      // The event is raised only when at least one handler is attached, so calling this with no
      // subscriber does nothing.
      if (this.StartProgressBar != null)
        this.StartProgressBar((object) this, e);
    }

    public void OnStartProgressBar(int iMax, bool bVisibleAtEnd)
    {
      ProgressBarEventArgs e = new ProgressBarEventArgs(iMax, bVisibleAtEnd);
      if (this.StartProgressBar != null)
        this.StartProgressBar((object) this, e);
    }

    public void OnStartProgressBar(DevComponents.DotNetBar.eProgressItemType ProgressType)
    {
      ProgressBarEventArgs e = new ProgressBarEventArgs(ProgressType);
      if (this.StartProgressBar != null)
        this.StartProgressBar((object) this, e);
    }

    public void OnStartProgressBar(int iNbOccur, int iStepPourcent)
    {
      int num = iNbOccur;
      int iStepPourcent1 = iStepPourcent;
      ProgressBarEventArgs e = new ProgressBarEventArgs(num, iStepPourcent1);
      // Sets the starting progress in the event data to zero before handlers see it, for both
      // step-based overloads.
      e.iValueProgress = 0;
      if (this.StartProgressBar != null)
        this.StartProgressBar((object) this, e);
    }

    public void OnStartProgressBar(int iNbOccur, int iStepPourcent, bool bVisibleAtEnd)
    {
      int num = iNbOccur;
      int iStepPourcent1 = iStepPourcent;
      int num1 = bVisibleAtEnd ? 1 : 0;
      ProgressBarEventArgs e = new ProgressBarEventArgs(num, iStepPourcent1, num1 != 0);
      e.iValueProgress = 0;
      if (this.StartProgressBar != null)
        this.StartProgressBar((object) this, e);
    }

    /// <summary>
    /// Signals the end of the progress sequence with empty event data; no handler means no call.
    /// </summary>
    public void OnEndProgressBar()
    {
      if (this.EndProgressBar == null)
        return;
      this.EndProgressBar((object) this, new EventArgs());
    }

    /// <summary>
    /// Raises one step of progress; the size of the step is left to the handler.
    /// </summary>
    public void OnPerformProgressBar()
    {
      if (this.PerformStep == null)
        return;
      this.PerformStep((object) this, new EventArgs());
    }

    /// <summary>
    /// Forwards the caller's ProgressChangedEventArgs unchanged to ProgressChanged handlers.
    /// </summary>
    public void OnProgressChangedProgressBar(ProgressChangedEventArgs e)
    {
      if (this.ProgressChanged == null)
        return;
      this.ProgressChanged((object) this, e);
    }

    public void OnValueProgressBar(int value, string message)
    {
      if (this.PerformStep == null)
        return;
      this.PerformStep((object) this, new EventArgs());
    }

    private void SetKeysEnabled(bool enabled)
    {
      // Skipping an unchanged value avoids touching the key controls again.
      if (this.keysEnabled == enabled)
        return;
      // The new state is stored first, so even when no form is attached yet, a later
      // RefreshKeysEnabled still applies it.
      this.keysEnabled = enabled;
      this.RefreshKeysEnabled();
    }

    private void RefreshKeysEnabled()
    {
      if (this.Form == null)
        return;
      // The per-key flags m_LockValue0 and m_LockValue1 win over keysEnabled: when set, that key stays disabled whatever
      // SetKeysEnabled last asked for.
      if (this.m_LockValue0)
        ((FormStandard) this.Form).ecCle0.Enabled = false;
      else
        ((FormStandard) this.Form).ecCle0.Enabled = this.keysEnabled;
      if (this.m_LockValue1)
        ((FormStandard) this.Form).ecCle1.Enabled = false;
      else
        ((FormStandard) this.Form).ecCle1.Enabled = this.keysEnabled;
    }

    /// <summary>
    /// Stores the value returned by the first key control, its key value and the new-key flag, then
    /// lets ApplyKeySelection decide what to do.
    /// </summary>
    public void ecCle0_KeySelected(object sender, KeySelectedEventArgs e)
    {
      this.m_StrValue0 = e.ValeurRetour;
      this.key0ReturnValue = e.ValeurRetourCle;
      // isNewKey is shared by both keys, so it holds whatever the most recently picked key
      // reported.
      this.isNewKey = e.IsNewKey;
      this.ApplyKeySelection();
    }

    public void ecCle1_KeySelected(object sender, KeySelectedEventArgs e)
    {
      this.m_StrValue1 = e.ValeurRetour;
      this.key1ReturnValue = e.ValeurRetourCle;
      this.isNewKey = e.IsNewKey;
      this.ApplyKeySelection();
    }

    /// <summary>
    /// Runs after either key is picked. With one key, a non-empty first value loads the record and
    /// an empty one returns focus to the first key. With two keys, both values must be non-empty
    /// before InitFormLoading is called.
    /// </summary>
    private void ApplyKeySelection()
    {
      if (!((FormStandard) this.Form).m_ActiveKey2)
      {
        if (this.m_StrValue0 != "")
        {
          this.InitFormLoading();
          return;
        }
        ((Control) ((FormStandard) this.Form).ecCle0).Focus();
        return;
      }
      // With no first key, the second key is cleared in the control and in m_StrValue1, so a stale second
      // value cannot be paired with a later first key.
      if (this.m_StrValue0 == "")
      {
        ((Control) ((FormStandard) this.Form).ecCle1).Text = "";
        this.m_StrValue1 = "";
        ((Control) ((FormStandard) this.Form).ecCle0).Focus();
        return;
      }
      if (this.m_StrValue1 != "")
      {
        this.InitFormLoading();
        return;
      }
      // With two keys, a filled first key and an empty second key, a first key on
      // bdl_company.bdlcp_id in multi-company mode recomputes rights for the chosen company before
      // the second key is entered.
      if (((FormStandard) this.Form).ecCle0.Table == "bdl_company" && ((FormStandard) this.Form).ecCle0.ChampCle == "bdlcp_id" && CurrentCompany.Multi)
      {
        // The function for this manager's type is looked up for the user and the company id read
        // from the first key, after converting it to an int.
        Function functionByTypeForCompany = CurrentUser.GetFunctionByTypeForCompany(this.GetType(), System.Convert.ToInt32(((FormStandard) this.Form).ecCle0.ValeurCleInt));
        if (functionByTypeForCompany != null)
        {
          this.SetDroits(functionByTypeForCompany);
          // The New button follows the creation right just applied, unless DisableBtnNew overrides
          // it.
          this.SetBtnNewEnabled(this.m_creation);
          ((FormStandard) this.Form).ecCle1.AutoCreation = this.m_AutoCreation;
          // The second key's auto-creation follows the same rights, so the user can or cannot
          // create a new second key for this company.
          this.ApplyAutoCreation(((FormStandard) this.Form).ecCle1);
        }
      }
    }

    private void Key_Validating(object sender, CancelEventArgs e)
    {
      // Validation is cancelled only while the first key is empty; in Windows Forms a cancelled
      // Validating keeps focus on the control.
      if (!(this.m_StrValue0 == ""))
        return;
      e.Cancel = true;
    }

    private void SpDatabase_SaveError(object sender, NormeLinBaseSaveErrorEventArgs e)
    {
      FormStandardManager<T>.an local = new FormStandardManager<T>.an();
      local.e = e;
      // A derived class that handles the error in SaveErrorPersonalised, or a cancelled operation,
      // stops the default handling here.
      if (this.SaveErrorPersonalised(local.e) || local.e.Exception is OperationCanceledException)
        return;
      // The event data is stored on a helper instance, and that instance's method is handed to
      // threading.InvokeMethod.
      this.threading.InvokeMethod(new MethodInvoker(local.ajh));
    }

    private void SpDatabase_AddTable(object sender, SPDatabaseAddTableEventArgs e)
    {
      // Every table added to SpDatabase gets the column- and row-change listeners, so its edits
      // reach OnTableColumnChanged and OnTableRowChanged.
      e.Table.RowDataColumnChange += new DataColumnChangeEventHandler(this.OnTableColumnChanged);
      e.Table.DataRowChange += new DataRowChangeEventHandler(this.OnTableRowChanged);
    }

    private void SpDatabase_RemoveTable(object sender, SPDatabaseAddTableEventArgs e)
    {
      // Removing a new delegate works because delegates compare equal when they share target and
      // method, so this undoes the subscription made in SpDatabase_AddTable.
      e.Table.RowDataColumnChange -= new DataColumnChangeEventHandler(this.OnTableColumnChanged);
      e.Table.DataRowChange -= new DataRowChangeEventHandler(this.OnTableRowChanged);
    }

    private void SpDatabase_Validate(object sender, ValidateEventArgs e) => this.OnSpDatabaseValidate(e);

    private void SpDatabase_RowUpdated(object sender, EventArgs e)
    {
      // Row updates count as save progress only while the bgwfSave worker is running.
      if (!((System.ComponentModel.BackgroundWorker) ((FormStandard) this.Form).bgwfSave).IsBusy)
        return;
      int num = 0;
      this.m_iModification = this.SpDatabase.RowsUpdatedCount;
      // Percentage of rows written so far against m_iModificationSave. For example, 37 of 150 rows gives
      // round(24.67) = 25. A zero total or zero count reports 0, and a count at or above the total
      // is capped at 100.
      if (this.m_iModificationSave != 0 && this.m_iModification != 0)
      {
        if (this.m_iModification < this.m_iModificationSave)
          num = (int) Math.Round((double) this.m_iModification / (double) this.m_iModificationSave * 100.0);
        else
          num = 100;
      }
      // Progress is reported only when the whole percentage changes, so many rows at the same
      // percentage produce one report.
      if (num == this.lastSaveProgress)
        return;
      this.lastSaveProgress = num;
      ((System.ComponentModel.BackgroundWorker) ((FormStandard) this.Form).bgwfSave).ReportProgress(this.lastSaveProgress);
    }

    /// <summary>
    /// Hook for derived managers; returning true stops the default save-error handling.
    /// </summary>
    protected virtual bool SaveErrorPersonalised(NormeLinBaseSaveErrorEventArgs e) => false;

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Active le bouton")]
    public bool DisableBtnNew
    {
      // Each Disable property is an override on top of the requested enabled state: setting it
      // forces the button off, and clearing it restores the last requested state.
      get => this.btnNewDisabled;
      set
      {
        this.btnNewDisabled = value;
        if (value)
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnNew).Enabled = false;
        else
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnNew).Enabled = this.btnNewEnabled;
      }
    }

    /// <summary>
    /// Records the requested state even while DisableBtnNew is set, so clearing the override later
    /// shows it.
    /// </summary>
    private void SetBtnNewEnabled(bool enabled)
    {
      this.btnNewEnabled = enabled;
      if (this.btnNewDisabled)
        return;
      ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnNew).Enabled = enabled;
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Active le bouton")]
    public bool DisableBtnSave
    {
      get => this.btnSaveDisabled;
      set
      {
        this.btnSaveDisabled = value;
        if (value)
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnSave).Enabled = false;
        else
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnSave).Enabled = this.btnSaveEnabled;
      }
    }

    protected void Enable_BtnSave(bool Val)
    {
      this.btnSaveEnabled = Val;
      // Returns early when the override is set, no form is attached or the button already has this
      // state, so the bar is not repainted for nothing.
      if (this.btnSaveDisabled || this.form == null || ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnSave).Enabled == Val)
        return;
      ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnSave).Enabled = Val;
      ((Control) ((FormStandard) this.Form).tsButtonBar).Update();
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Active le bouton")]
    public bool DisableBtnCancel
    {
      get => this.btnCancelDisabled;
      set
      {
        this.btnCancelDisabled = value;
        if (value)
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnCancel).Enabled = false;
        else
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnCancel).Enabled = this.btnCancelEnabled;
      }
    }

    /// <summary>
    /// Same rule as Enable_BtnSave, applied to the Cancel button.
    /// </summary>
    protected void Enable_BtnCancel(bool Val)
    {
      this.btnCancelEnabled = Val;
      if (this.btnCancelDisabled || this.form == null || ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnCancel).Enabled == Val)
        return;
      ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnCancel).Enabled = Val;
      ((Control) ((FormStandard) this.Form).tsButtonBar).Update();
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Active le bouton")]
    public bool DisableBtnUndo
    {
      get => this.btnUndoDisabled;
      set
      {
        this.btnUndoDisabled = value;
        if (value)
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnUndo).Enabled = false;
        else
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnUndo).Enabled = this.btnUndoEnabled;
      }
    }

    /// <summary>
    /// Same rule as Enable_BtnSave, applied to the Undo button.
    /// </summary>
    protected void Enable_BtnUndo(bool Val)
    {
      this.btnUndoEnabled = Val;
      if (this.btnUndoDisabled || this.form == null || ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnUndo).Enabled == Val)
        return;
      ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnUndo).Enabled = Val;
      ((Control) ((FormStandard) this.Form).tsButtonBar).Update();
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Active le bouton")]
    public bool DisableBtnRedo
    {
      get => this.btnRedoDisabled;
      set
      {
        this.btnRedoDisabled = value;
        if (value)
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnRedo).Enabled = false;
        else
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnRedo).Enabled = this.btnRedoEnabled;
      }
    }

    /// <summary>
    /// Same rule as Enable_BtnSave, applied to the Redo button.
    /// </summary>
    protected void Enable_BtnRedo(bool Val)
    {
      this.btnRedoEnabled = Val;
      if (this.btnRedoDisabled || this.form == null || ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnRedo).Enabled == Val)
        return;
      ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnRedo).Enabled = Val;
      ((Control) ((FormStandard) this.Form).tsButtonBar).Update();
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Active le bouton")]
    public bool DisableBtnDelete
    {
      get => this.btnDeleteDisabled;
      set
      {
        this.btnDeleteDisabled = value;
        if (value)
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnDelete).Enabled = false;
        else
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnDelete).Enabled = this.btnDeleteEnabled;
      }
    }

    /// <summary>
    /// Records the requested Delete state and applies it only when no override is set and a form is
    /// attached; the bar is not forced to repaint.
    /// </summary>
    private void SetBtnDeleteEnabled(bool enabled)
    {
      this.btnDeleteEnabled = enabled;
      if (!this.btnDeleteDisabled && this.form != null)
        ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnDelete).Enabled = enabled;
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Active le bouton")]
    public bool DisableBtnPrint
    {
      get => this.btnPrintDisabled;
      set
      {
        this.btnPrintDisabled = value;
        if (value)
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnPrint).Enabled = false;
        else
          ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnPrint).Enabled = this.btnPrintEnabled;
      }
    }

    /// <summary>
    /// Records the requested Print state and applies it unless DisableBtnPrint is set.
    /// </summary>
    protected void Enable_BtnPrint(bool Val)
    {
      this.btnPrintEnabled = Val;
      if (this.btnPrintDisabled)
        return;
      ((DevComponents.DotNetBar.BaseItem) ((FormStandard) this.Form).tsBtnPrint).Enabled = Val;
    }
  }
}
