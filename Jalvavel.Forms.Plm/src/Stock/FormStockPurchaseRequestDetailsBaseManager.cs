/*
 * Shows, edits and saves the detail lines of one purchase request, fetching and saving them
 * through the context's stock API caller. The grid's auto-load events drive each reload:
 * begin-load detaches the list-change handler, loading fetches the details and wraps them in a
 * view-model list, and completion stores that list, reattaches the handler and refreshes the
 * buttons and status text. Any add, change, delete or move in the list enables the save buttons.
 * While save is enabled, each button refresh disables the toolbar and ribbon tab. Cancel sets a
 * flag so that the reload after it can skip the API call when the previous list had no saved
 * items.
 */
namespace Jalvavel.Forms.Plm.Stock
 {
  using ValvoNia.Base;
  using Jalvavel.Forms.Base;
  using Jalvavel.Forms.Data;
  using Jalvavel.Forms.Plm.Stock.Contexts;
  using Jalvavel.Forms.Plm.Stock.ViewModels;
  using ZalneBex.Enums.Stock;
  using ZalneBex.Stock;
  using System;
  using System.Linq;
  using System.Windows.Forms;

  public abstract class FormStockPurchaseRequestDetailsBaseManager : FormStandardForApiManager<FormStockPurchaseRequestDetails>
   {
    #region Fields
    /// <summary>
    /// Set once from the context and used for every fetch and save.
    /// </summary>
    int _purchaseRequestId = -1;
    /// <summary>
    /// Null until the first load completes; a failed load keeps the previous list.
    /// </summary>
    PurchaseRequestDetailViewModelList _bradavan;
    /// <summary>
    /// Set by BeforeCancel and cleared when the next load completes.
    /// </summary>
    bool _forceNoFilter = false;
    StockPurchaseRequestContext _stockPurchaseRequestContext;
    #endregion Fields

    #region Constructors
    /// <summary>
    /// The context and id must be assigned before BuildColumns, which reads both; since
    /// BuildColumns is virtual, an override runs here before any derived constructor body.
    /// </summary>
    internal FormStockPurchaseRequestDetailsBaseManager(StockPurchaseRequestContext stockPurchaseRequestContext)
     {
      _stockPurchaseRequestContext = stockPurchaseRequestContext;
      _purchaseRequestId = stockPurchaseRequestContext.PurchaseRequest.Id;
      BuildColumns();

      DisableBtnDelete = true;
      SetFirstControl(Form.dgvDetails);
      SetCle1(stockPurchaseRequestContext.PurchaseRequest.Number);
     }
    #endregion Constructors

    #region Others

    /// <summary>
    /// Detaches the handler so list events raised during the reload do not enable saving;
    /// completion reattaches it.
    /// </summary>
    private void dq_BeginLoadDataAuto(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
     {
      if (_bradavan != null)
      _bradavan.ListChanged -= _bradavan_ListChanged;
      MayEnableButton();
     }

    void dq_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
     {
      e.DataSource = LoadPurchaseRequestDetails();
     }

    void dq_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
     {
      // On error the message is shown and _bradavan keeps the earlier list, which then gets the
      // handler back.
      if (e.Error is not null)
       ElnoRa.Data.MessageBox.Show(e.Error);
      else
       _bradavan = e.DataSource as PurchaseRequestDetailViewModelList;
      if (Form.bsPurchaseRequestDetails.DataSource is not null)
       Form.bsPurchaseRequestDetails.ResetCurrentItem();

      if (_bradavan is not null)
       _bradavan.ListChanged += _bradavan_ListChanged;

      MayEnableButton();
      UpdateStateString();

      if (_forceNoFilter)
       _forceNoFilter = false;
     }

    private void dq_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
     {
      EditDetail(false);
     }
    private void dq_ClickBtnNew(object sender, EventArgs e)
     {
      EditDetail();
     }

    void _bradavan_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
     {
      // Only item-level changes enable saving; a reset or a property-descriptor change is ignored.
      switch (e.ListChangedType)
       {
        case System.ComponentModel.ListChangedType.ItemAdded:
        case System.ComponentModel.ListChangedType.ItemChanged:
        case System.ComponentModel.ListChangedType.ItemDeleted:
        case System.ComponentModel.ListChangedType.ItemMoved:
         EnableSaveButtons();
         break;

        default:
         break;
       }
     }

    void CurrentItemChanged(object sender, EventArgs e)
     {
      MayEnableButton();
     }

    ValvoNia.Base.Collections.ISortableBindingList LoadPurchaseRequestDetails()
     {
      IPurchaseRequestDetailDto[] items = null;
      // The API call is skipped only when all three hold: a cancel set the flag, a list exists,
      // and its InitialItemCount is 0 or less. For example, cancelling on a request with no saved
      // details reloads with items left null.
      if (!_forceNoFilter || _bradavan is null || _bradavan.InitialItemCount > 0)
       {
        var res = _stockPurchaseRequestContext.StockMgrApiCaller.GetPurchaseRequest(purId: _purchaseRequestId, expandMode: PurchaseRequestExpandMode.Details,
         purchaseRequestDetailExpandMode: PurchaseRequestDetailExpandMode.StockArticle | PurchaseRequestDetailExpandMode.PriceEnquiryDetail, purchaseRequestDetailImportStatus: ImportStatus.All,
         stockArticleExpandMode: (Param.UniteDefaut ? StockArticleExpandMode.None : StockArticleExpandMode.EqualityProfile));
        // A null response or null Details leaves items null.
        items = res?.Details?.OfType<IPurchaseRequestDetailDto>().ToArray();
       }
      return PurchaseRequestDetailViewModelList.ToViewModelObjectList(_purchaseRequestId, items, Form.dgvDetails.Function, _stockPurchaseRequestContext.DisplayUnit);
     }

    void UpdateStateString()
     {
      // The status text is a format resource filled with the binding source's row count and a
      // translated word.
      string other = Traduction.TradWord(aps.aicm(198505));


      void action()
       {
        SetStateString(string.Format(aps.aicm(198465), Form.bsPurchaseRequestDetails.Count, other));
       }
      action();
     }

    bool IsFormInEdition()
     { return Form.dgvDetails.EnableWaitAnim; }

    void MayEnableButton()
     {
      // The toolbar and ribbon tab are enabled only when the grid shows no wait animation and save
      // is disabled; the update is passed through Form.InvokeMethod.
      bool enabled = !IsFormInEdition() && !Form.tsBtnSave.Enabled;
      void action()
       {
        Form.tsGeneral.Enabled = enabled;
        RibbonToolPanel.TabEnabled = enabled;
        EnableTabFilterRibbon(enabled);
       }
      Form.InvokeMethod(new MethodInvoker(action));
     }
    void EnableTabFilterRibbon(bool bActive = true)
     {
      if (bActive && (Form.tsGeneral.SelectedTab == Form.tiGeneral))
       return;
     }

    /// <summary>
    /// bNew defaults to true, so the New button opens the editor in new mode, while a double-click
    /// edits the current row.
    /// </summary>
    void EditDetail(bool bNew=true)
     {
      using var vm = new FormStockPurchaseRequestDetailEditManager(Form.bsPurchaseRequestDetails, _stockPurchaseRequestContext);
      var fct = Form.dgvDetails.Function;

      // A request with a nesting id above 0 loses creation rights, and each right is then ANDed
      // with the context's current function when one is set.
      if (_stockPurchaseRequestContext.PurchaseRequest.NestingId > 0)
       fct.bCreation = false;
      if (_stockPurchaseRequestContext.CurrentFunction is not null)
       {
        fct.bCreation = _stockPurchaseRequestContext.CurrentFunction.bCreation && fct.bCreation;
        fct.bModification = _stockPurchaseRequestContext.CurrentFunction.bModification && fct.bModification;
        fct.bDelete = _stockPurchaseRequestContext.CurrentFunction.bDelete && fct.bDelete;
       }
      vm.SetDroits(Form.dgvDetails.Function);
      vm.Load();
      if (bNew)
       vm.New();

      // The editor manager is disposed when this method returns, after the dialog closes.
      vm.ShowDialog();

     }
    #endregion Others

    #region Protected Override Functions
    protected virtual void BuildColumns()
     {
      // Validated or Cleared requests get read-only columns.
      bool bStateDemandPurchase = _stockPurchaseRequestContext.PurchaseRequest.Status == PurchaseRequestStatusValue.Validated || _stockPurchaseRequestContext.PurchaseRequest.Status == PurchaseRequestStatusValue.Cleared;
      BuildStockColumns.PurchaseRequestDetails(Form.dgvDetails, withImportedColumn: false, isProductManagementEnabled: _stockPurchaseRequestContext.IsProductManagementEnabled, readOnly: bStateDemandPurchase
       , displayUnit: _stockPurchaseRequestContext.DisplayUnit);

      if (_stockPurchaseRequestContext.CurrentFunction is not null)
       Form.dgvDetails.Function = _stockPurchaseRequestContext.CurrentFunction;

      // Row adding is turned off only for editable requests with a nesting id above 0.
      if (!bStateDemandPurchase && _stockPurchaseRequestContext.PurchaseRequest.NestingId > 0)
       Form.dgvDetails.AllowUserToAddRows = false;
     }

    #endregion

    #region Protected
    /// <summary>
    /// False before any list has loaded, because a null count compared with 0 is false.
    /// </summary>
    public bool HasDetails() { return _bradavan?.InitialItemCount > 0; }

    protected override void BeforeCancel(System.ComponentModel.CancelEventArgs e)
     {
      base.BeforeCancel(e);
      // The flag must be set here, before DoCancel starts the reload that reads it.
      _forceNoFilter = true;
     }
    protected override void DoCancel()
     {
      base.DoCancel();
      Form.dgvDetails.LoadDataAuto();
     }

    protected override bool DoSave()
     {
      // Every view model in the list is converted and sent, not only the changed ones.
      PurchaseRequestDetailDtoList res = _stockPurchaseRequestContext.StockMgrApiCaller.SavePurchaseRequestDetails(_purchaseRequestId, new PurchaseRequestDetailDtoList(_bradavan.ToModelList().OfType<PurchaseRequestDetailDto>()));
      if (res is not null)
       {
        if (res.Count() > 0)
         {
          foreach (var item in _bradavan)
           {
            // Lines with an Id of 0 or less are new; each takes the id of the returned detail with
            // the same detail number. For example, a new line numbered 3 gets the Id the response
            // gives for number 3.
            if (item.Id <= 0)
             {
              var newitem = res.FirstOrDefault(r => r.PurchaseRequestDetailNumber == item.PurchaseRequestDetailNumber);
              if (newitem is not null)
               item.SetId(newitem.Id);
             }
           }
         }
        // Only a non-null response updates InitialItemCount, which the cancel reload checks.
        _bradavan.InitialItemCount = res.Count();
       }
      LastAction = FormStandardAction.Undefined;
      return base.DoSave();
     }

    protected override void AfterOpenAndNew()
     {
      base.AfterOpenAndNew();
      Form.dgvDetails.LoadDataAuto();
     }

    protected override void HandleEvents()
     {
      base.HandleEvents();
      // UnhandleEvents must remove each handler added here. Removing a new EventHandler works
      // because delegates with the same target and method compare equal.
      Form.bsPurchaseRequestDetails.CurrentItemChanged += new EventHandler(CurrentItemChanged);
      Form.dgvDetails.ClickBtnNew += dq_ClickBtnNew;
      Form.dgvDetails.CellDoubleClick += dq_CellDoubleClick;
      Form.dgvDetails.LoadDataAutoCompleted += dq_LoadDataAutoCompleted;
      Form.dgvDetails.BeginLoadDataAuto += dq_BeginLoadDataAuto;
      Form.dgvDetails.LoadingDataAuto += dq_LoadingDataAuto;
     }

    protected override void UnhandleEvents()
     {
      base.UnhandleEvents();
      Form.bsPurchaseRequestDetails.CurrentItemChanged -= new EventHandler(CurrentItemChanged);
      Form.dgvDetails.ClickBtnNew -= dq_ClickBtnNew;
      Form.dgvDetails.CellDoubleClick -= dq_CellDoubleClick;
      Form.dgvDetails.LoadDataAutoCompleted -= dq_LoadDataAutoCompleted;
      Form.dgvDetails.BeginLoadDataAuto -= dq_BeginLoadDataAuto;
      Form.dgvDetails.LoadingDataAuto -= dq_LoadingDataAuto;

     }


    /// <summary>
    /// When a context exists, the request comes from it without an API call. A null request yields
    /// an empty list.
    /// </summary>
    protected override System.Collections.Generic.IEnumerable<Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase> OnEcCle1EntitiesListRequired()
     {
      IPurchaseRequestDto t = null;
      if (_stockPurchaseRequestContext is not null)
       t = _stockPurchaseRequestContext.PurchaseRequest;
      else t = _stockPurchaseRequestContext.StockMgrApiCaller.GetPurchaseRequestByNumber(CpyId, Form.ecCle1.Text.ToString());

      if (t is not null)
       return PurchaseRequestViewModelList.ToViewModelObjectList(new System.Collections.Generic.List<IPurchaseRequestDto>() { t });
      return new PurchaseRequestViewModelList(false);
     }
    #endregion Protected

   }
 }
