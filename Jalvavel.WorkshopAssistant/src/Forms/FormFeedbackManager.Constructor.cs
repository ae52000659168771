/*
 * Sets up and drives a production feedback screen. The constructor resets the manager's tracking
 * state and reads the context, company and workstation settings to decide fonts, visibility and
 * enabled states. It then wires the import button, starts the date-time timer and ends by calling
 * ShowFilterFeedback. UpdateFilterCount reads whichever tab is both selected and visible and
 * writes a count summary into the filter panel's title, while HasNoQuantity answers from the
 * summed quantity of _feedbackView. Key presses reach Form_KeyDown, which either cancels barcode
 * decoding on Escape or forwards the key to ManageKeyDown, where each matched shortcut runs one
 * action and returns.
 */
namespace Jalvavel.WorkshopAssistant.Forms
{
  internal sealed partial class FormFeedbackManager : Jalvavel.Forms.Metro.MetroUserControlManager<Jalvavel.WorkshopAssistant.Forms.FormFeedback, Jalvavel.WorkshopAssistant.Modules.Context>, Jalvavel.WorkshopAssistant.Modules.IWorkstationSwitch
  {
    private string partsRowFilter;
    private System.Collections.Generic.List<int> firstIds;
    private System.Collections.Generic.List<int> secondIds;
    private System.TimeSpan elapsed;
    private bool firstFlag;
    private bool secondFlag;
    private int lastIndex;
    /// <summary>
    /// The tracking fields are set before any other work in this constructor: both id lists start
    /// empty, elapsed starts at zero, both flags start true and lastIndex starts at -1.
    /// </summary>
    internal FormFeedbackManager(Jalvavel.WorkshopAssistant.Modules.Context context) : base(context)
    {
      // The part filter starts empty, and UpdateFilterCount passes it to Select as
      // the part row filter.
      this.partsRowFilter = string.Empty;
      this.firstIds = new System.Collections.Generic.List<int>();
      this.secondIds = new System.Collections.Generic.List<int>();
      this.elapsed = System.TimeSpan.Zero;
      this.firstFlag = true;
      this.secondFlag = true;
      this.lastIndex = -1;
      // In CNC mode the form is given a fixed 8.25-point regular font, set before any control
      // state below.
      if (context.CncMode)
      {
        ((System.Windows.Forms.Control)(object)this.Form).Font = new System.Drawing.Font("HP Simplified", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      }
      // _tooltipShown is true only when the project category record count is above zero, and
      // _isInitialized only when the nestbar type count for the context's company is above zero.
      this._tooltipShown = NormeLin.Base.Project_Category.Project_Category_Factory.NbEnregistrement() > 0;
      this._workstationList = context.SelectableWorkstations;
      this._isInitialized = NormeLin.Base.Nestbar_Type.Nestbar_Type_Factory.NbEnregistrement(context.CpyId) > 0;
      ((System.Windows.Forms.Control)(object)this.Form).BackColor = ValvoNia.UI.Variables.ColorTable.Form.BackColor;
      this._database = new NormeLin.SP_Database();
      // _isPaused comes from the IsFeedbackCreateManualBar parameter of the context's workstation
      // id.
      this._isPaused = this.WsParamGetter.IsFeedbackCreateManualBar(this.Context.WsId);
      // The import button goes through SetTradControlRecursifException before the ButtonImport
      // helper takes it, and Refresh runs only after the button and company id are assigned.
      this.SetTradControlRecursifException((object)this.Form.btnFabJobProdImport);
      this._importButton = new ElnoRa.Data.ButtonImport();
      this._importButton.BtnImport = this.Form.btnFabJobProdImport;
      this._importButton.CompanyId = context.CpyId;
      this._importButton.Refresh(ValvoNia.Base.Enums.LinkType.FabJobProductionImport);
      this.InitializeKeyBoard();
      // Manual date and time entry starts switched off: the checkbox is unchecked and both date
      // and time inputs are disabled.
      this.Form.timerDateTime.Start();
      this.Form.cbEnableDateTime.Checked = false;
      ((System.Windows.Forms.Control)(object)this.Form.dateInput).Enabled = false;
      ((System.Windows.Forms.Control)(object)this.Form.dtiTime).Enabled = false;
      ((System.Windows.Forms.Control)(object)this.Form.lblTrackId).Text = string.Empty;
      ((System.Windows.Forms.Control)(object)this.Form.lblCheckingTime).Text = string.Empty;
      ((System.Windows.Forms.Control)(object)this.Form.lblCheckingStart).Text = string.Empty;
      ((System.Windows.Forms.Control)(object)this.Form.lblCheckingTime).Visible = false;
      ((System.Windows.Forms.Control)(object)this.Form.lblCheckingTime).ForeColor = System.Drawing.Color.Red;
      ((System.Windows.Forms.Control)(object)this.Form.lblCheckingStart).Visible = false;
      ((System.Windows.Forms.Control)(object)this.Form.btnUnselectNext).Visible =
        ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.UnitaryQuantity && 
        ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.ScanIncreaseQty;
      ((System.Windows.Forms.Control)(object)this.Form.btnMessage).Visible = ValvoNia.Base.Variables.IsMessagerieEnabled;
      ((System.Windows.Forms.Control)(object)this.Form.btnChangeWorkstation).Visible = !this.Context.CncMode && ((System.Collections.ObjectModel.Collection<Jalvavel.Processes.Api.Model.Workstation>)this._workstationList).Count > 1;
      ((System.Windows.Forms.Control)(object)this.Form.btnCheckingEdit).Enabled = false;
      ((System.Windows.Forms.Control)(object)this.Form.btnCheckingEdit).Visible = false;
      ((System.Windows.Forms.Control)(object)this.Form.gbCheckingMode).Size = new System.Drawing.Size(337, 78);
      // ColumnStyles[3] of tableLayoutPanel1 is kept in _columnStyle.
      this._columnStyle = this.Form.tableLayoutPanel1.ColumnStyles[3];
      // ShowFilterFeedback is called last, once every control state and _columnStyle have been
      // set.
      this.ShowFilterFeedback();
    }
    private bool HasNoQuantity()
    {
      // Without a visible tab, or with no rows loaded, this reports no quantity.
      // Otherwise it reports no quantity only when the summed quantity is zero or negative.
      if (System.Linq.Enumerable.Any(System.Linq.Enumerable.OfType<DevComponents.DotNetBar.TabItem>((System.Collections.IEnumerable)this.Form.tsModeChoser.Tabs), tab => tab.Visible))
      {
        if (this._feedbackView != null && ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>)this._feedbackView).Count != 0)
        {
          // Example: two rows with quantities 2 and -2 sum to 0, so this returns true even though
          // rows are loaded.
          return NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Factory.GetQuantitySum((System.Collections.Generic.IEnumerable<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>)this._feedbackView) <= 0;
        }
      }
      return true;
    }
    public void UpdateFilterCount()
    {
      // Every count starts as null. A count still null at the end is left out of the title, and a
      // null shownCount drops the whole summary.
      int? doneCount;
      NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row[] rows;
      int? totalCount;
      int? shownCount;
      int? noValue;
      string text;
      rows = null;
      totalCount = default(int?);
      shownCount = default(int?);
      doneCount = default(int?);
      noValue = default(int?);

      // Only the visible, selected tab with a loaded collection gives counts. The Parts, Bars and
      // Bundle tabs all filter the same table (_feedbackView), so the totals come from each tab's own
      // collection while the shown rows come from _feedbackView.
      if (this.Form.tiParts.Visible && this.Form.tsModeChoser.SelectedTab == this.Form.tiParts && this._primaryView != null)
      {
        totalCount = new int?(((System.Collections.ICollection)this._primaryView).Count);
        // Parts rows are selected with partsRowFilter, while the Bars and Bundle branches below
        // use fixed filters on M_ASSO_BASE_FRE.
        rows = ((NormeLin.Table<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>)this._feedbackView).Select(this.partsRowFilter);
        shownCount = new int?(rows.Length);
        NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row[] partRows = rows;
        // doneCount is the number of shown rows whose INPUT_DONE is non-zero.
        doneCount = new int?(System.Linq.Enumerable.Count<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>((System.Collections.Generic.IEnumerable<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>)partRows, row => row.INPUT_DONE != 0));
      }
      else if (this.Form.tsModeChoser.SelectedTab == this.Form.tiBars && this.Form.tiBars.Visible && this._secondaryView != null)
      {
        totalCount = new int?(((System.Collections.ICollection)this._secondaryView).Count);
        rows = ((NormeLin.Table<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>)this._feedbackView).Select("M_ASSO_BASE_FRE='BAR'");
        shownCount = new int?(rows.Length);
        NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row[] barRows = rows;
        doneCount = new int?(System.Linq.Enumerable.Count<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>(barRows, row => row.INPUT_DONE != 0));
      }
      else if (this.Form.tsModeChoser.SelectedTab == this.Form.tiBundle && this.Form.tiBundle.Visible && this._tertiaryView != null)
      {
        totalCount = new int?(((System.Collections.ICollection)this._tertiaryView).Count);
        rows = ((NormeLin.Table<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>)this._feedbackView).Select("M_ASSO_BASE_FRE='BUN'");
        shownCount = new int?(rows.Length);
        NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row[] bundleRows = rows;
        doneCount = new int?(System.Linq.Enumerable.Count<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>(bundleRows, row => row.INPUT_DONE != 0));
      }
      else if (this.Form.tsModeChoser.SelectedTab == this.Form.tiOpsApi && this.Form.tiOpsApi.Visible)
      {
        // The operations tab sets no totalCount, so its title shows only the operation count and
        // the selected count. When _operations is null, shownCount stays null and the plain label
        // is used.
        Jalvavel.Processes.Plm.ViewModels.OperationViewModelList operationList = this._operations;
        int? operationsCount;
        if (operationList == null)
        {
          noValue = default(int?);
          operationsCount = noValue;
        }
        else
        {
          operationsCount = new int?(((System.Collections.ObjectModel.Collection<Jalvavel.Processes.Plm.ViewModels.OperationViewModel>)operationList).Count);
        }

        shownCount = operationsCount;
        Jalvavel.Processes.Plm.ViewModels.OperationViewModelList selectedOperationList = this._operations;
        int? operationsSelectedCount;
        if (selectedOperationList == null)
        {
          noValue = default(int?);
          operationsSelectedCount = noValue;
        }
        else
        {
          operationsSelectedCount = new int?(System.Linq.Enumerable.Count<Jalvavel.Processes.Plm.ViewModels.OperationViewModel>((System.Collections.Generic.IEnumerable<Jalvavel.Processes.Plm.ViewModels.OperationViewModel>)selectedOperationList, op => op.Selected));
        }

        doneCount = operationsSelectedCount;
      }

      // Example: total 10, shown 7 and done 3 gives "10/7", wrapped in red because 10 differs from
      // 7, then "3 (red 10/7)" with the parentheses in lime4. For operations, 5 operations with 2
      // selected gives "2 (5)".
      if (shownCount.HasValue)
      {
        text = shownCount.ToString();
        if (totalCount.HasValue)
        {
          text = string.Format("{0}/{1}", (object)totalCount, (object)shownCount);
          if (totalCount.Value != shownCount.Value)
          {
            text = "<font color=\"red\">" + text + "</font>";
          }
        }

        if (doneCount.HasValue)
        {
          text = string.Format("{0} <font color=\"lime4\">({1})</font>", (object)doneCount, (object)text);
        }

        // The title is built as markup text: the translated label and the summary are wrapped in
        // bold.
        this.Form.expandablePanelFilter.TitleText = "<b>" + ValvoNia.Base.Traduction.TradWord("Filtre d'affichage") + " - " + text + "</b>";
      }
      else
      {
        this.Form.expandablePanelFilter.TitleText = ValvoNia.Base.Traduction.TradWord("Filtre d'affichage");
      }
    }
    /// <summary>
    /// This handler and SuspendFabricationLayout form a pair around gpFabrication.
    /// ResumeLayout(false) ends the suspension without forcing an immediate layout pass.
    /// </summary>
    private void ResumeFabricationLayout(object sender, System.EventArgs e)
    {
      this.Form.gpFabrication.ResumeLayout(false);
    }
    private void SuspendFabricationLayout(object sender, System.EventArgs e)
    {
      this.Form.gpFabrication.SuspendLayout();
    }
    /// <summary>
    /// While a barcode is being decoded, only Escape is acted on. It clears _currentText, ends
    /// decoding and swallows the key, and other keys are not forwarded to ManageKeyDown.
    /// </summary>
    private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (!this.Form.DecodingBarCode)
      {
        this.ManageKeyDown(e.KeyCode);
      }
      else
      {
        if (e.KeyCode == System.Windows.Forms.Keys.Escape)
        {
          this._currentText = null;
          e.SuppressKeyPress = true;
          this.Form.DecodingBarCode = false;
          e.Handled = true;
          return;
        }
      }

      // Handled is reset to false in every other case, so the key keeps reaching the controls even
      // after ManageKeyDown has run an action.
      e.Handled = false;
    }
    public override void ManageKeyDown(System.Windows.Forms.Keys keyCode)
    {
      NormeLin.Plm.Ws.Ws_Table wsTable;
      // Shortcuts are tested in order and the first match wins, with FocusCurrentGrid called after each action.
      // Escape logs out, so it must stay ahead of the other checks.
      if (keyCode == System.Windows.Forms.Keys.Escape)
      {
        this.LogOut();
        this.FocusCurrentGrid();
        return;
      }

      // F9 and F2 both call SaveOperationResult with null arguments and differ only in the last
      // flag. F2 additionally needs its type condition to hold.
      if (keyCode == System.Windows.Forms.Keys.F9)
      {
        this.SaveOperationResult(null, null, true);
        this.FocusCurrentGrid();
        return;
      }

      if (keyCode == System.Windows.Forms.Keys.F2 && this.GetType() == ValvoNia.Base.Enums.ProductionEntityType.Operation)
      {
        this.SaveOperationResult(null, null, false);
        this.FocusCurrentGrid();
        return;
      }

      // The meaning of F3 depends on the selected tab, and each case needs a current row in that
      // tab's grid. Without one, F3 falls through and matches nothing later.
      if (keyCode == System.Windows.Forms.Keys.F3 && this.Form.tsModeChoser.SelectedTab == this.Form.tiParts && this.Form.dgvParts.CurrentRow != null)
      {
        this.ManagerPieceOrAssembly(false);
        this.FocusCurrentGrid();
        return;
      }

      if (keyCode == System.Windows.Forms.Keys.F3 && this.Form.tsModeChoser.SelectedTab == this.Form.tiBars && this.Form.dgvBars.CurrentRow != null)
      {
        this.OpenNestingForProduction();
        this.FocusCurrentGrid();
        return;
      }

      if (keyCode == System.Windows.Forms.Keys.F3 && this.Form.tsModeChoser.SelectedTab == this.Form.tiBundle && this.Form.dgvBundles.CurrentRow != null)
      {
        this.OpenNestingForProductionByBundle();
        this.FocusCurrentGrid();
        return;
      }

      // F4 applies only to the Parts tab and calls the same method as F3 there, with true instead
      // of false.
      if (keyCode == System.Windows.Forms.Keys.F4 && this.Form.tsModeChoser.SelectedTab == this.Form.tiParts && this.Form.dgvParts.CurrentRow != null)
      {
        this.ManagerPieceOrAssembly(true);
        this.FocusCurrentGrid();
        return;
      }

      if (keyCode == System.Windows.Forms.Keys.F5)
      {
        this.ManageTraceability();
        this.FocusCurrentGrid();
        return;
      }

      if (keyCode == System.Windows.Forms.Keys.F6)
      {
        this.ManageWeldManagement();
        this.FocusCurrentGrid();
        return;
      }

      if (keyCode == System.Windows.Forms.Keys.F7)
      {
        this.ShowCncFileManager();
        this.FocusCurrentGrid();
        return;
      }

      // Only Ctrl+F12 toggles the filter panel, and plain F12 is ignored.
      if (keyCode == System.Windows.Forms.Keys.F12 && ((System.Enum)System.Windows.Forms.Control.ModifierKeys).HasFlag((System.Enum)System.Windows.Forms.Keys.Control))
      {
        this.Form.expandablePanelFilter.Expanded = !this.Form.expandablePanelFilter.Expanded;
        this.FocusCurrentGrid();
        return;
      }

      if (keyCode == System.Windows.Forms.Keys.F11 && ((System.Enum)System.Windows.Forms.Control.ModifierKeys).HasFlag((System.Enum)System.Windows.Forms.Keys.Control))
      {
        // Ctrl+F11 moves to the next tab. If the index does not change, as at the end of the
        // strip, it steps back one instead. Example: on index 2 of tabs 0 to 2, a next that stays
        // at 2 leads to index 1.
        int selectedTabIndex = this.Form.tsModeChoser.SelectedTabIndex;
        this.Form.tsModeChoser.SelectNextTab();
        if (selectedTabIndex == this.Form.tsModeChoser.SelectedTabIndex)
        {
          this.Form.tsModeChoser.SelectPreviousTab();
        }

        this.FocusCurrentGrid();
        return;
      }

      // Only plain F11 can reach here, because Ctrl+F11 returns above, and it needs CNC mode and
      // the PPC mode of the default workstation. Unlike the other shortcuts, this branch does not
      // call FocusCurrentGrid.
      if (keyCode == System.Windows.Forms.Keys.F11 && this.Context.CncMode && this.DefaultWsRow.HasPpcMode())
      {
        NormeLin.SP_Database database = new NormeLin.SP_Database();
        // WS_ID is converted with 0 as the fallback when it cannot be read as an integer.
        wsTable = NormeLin.Plm.Ws.Ws_Factory.GetById(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.DefaultWsRow.WS_ID, 0));
        NormeLin.Plm.Ws.Ws_Row wsRow = ((NormeLin.Table<NormeLin.Plm.Ws.Ws_Row>)wsTable).GetFirst();
        // The workstation table is registered with the database before the options dialog opens,
        // so the Save below writes whatever the dialog changed on wsRow. Only after saving does
        // _cncManager reload its configuration.
        database.Add(wsTable);
        Jalvavel.Processes.Plm.Cnc.ICncDllFile postProDll = Jalvavel.Processes.Plm.Cnc.CncDllFileHelper.GetDllFromName(wsRow.WS_DLL_POSTPRO.ToString());
        Jalvavel.Processes.Plm.Cnc.ICncDllFile transDll = Jalvavel.Processes.Plm.Cnc.CncDllFileHelper.GetDllFromName(wsRow.WS_DLL_TRANS.ToString());
        Jalvavel.Processes.Plm.Cnc.CncDllFileHelper.OpenOptionsPostPro(wsRow, postProDll, transDll, false);
        database.Save();
        this._cncManager.UpdateConfig();
      }

    }
  }
}
