/*
 * Lists recorded web API exchanges, filtered by date range, action type, view and free text, and
 * lets the user inspect, resend, mark as fixed, re-parameterise, save or delete the selected
 * entry. The constructor chooses the data path once. When the supplies-management feature is
 * valid, a context wrapping backend API callers is built and every data-access helper goes through
 * it. Otherwise the helpers read and write local tables through factories, and calls go out
 * through WaEntryPointCaller. The grid loads in three stages: BeginLoadDataAuto, LoadingDataAuto,
 * then LoadDataAutoCompleted. The selected row's view model is kept in one field that the buttons,
 * bindings, save and delete all share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Link_Web_Data;
using NormeLin.Base.Users;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using VelviLor;
using ZalneBex.Base;
using ZalneBex.Enums;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using MessageBox = ElnoRa.MessageBox;
using DataMessageBox = ElnoRa.Data.MessageBox;
using EntryPointCaller = ZalneBex.Enums.EntryPointCaller;
using LinkWDataAction = ZalneBex.Enums.LinkWebData.LinkWDataAction;
using LinkWDataFluxShow = ZalneBex.Enums.LinkWebData.LinkWDataFluxShow;

namespace Jalvavel.Forms.Plm.WebApiFlux
{
    public sealed class FormWebApiFluxManager : FormStandardForApiManager<FormWebApiFlux>
    {
        /// <summary>
        /// Order matters here: the context must exist before GetUsers runs, because GetUsers picks
        /// its data path by testing _context, and the user list must be ready before any grid load
        /// maps rows.
        /// </summary>
        public FormWebApiFluxManager() : base()
        {
            // Initialize.
            if (_SuppliesManagementPri())
            {
                // Only when the feature check passes is a backend caller created, with the user
                // role, so a non-null _context means "use the backend API" everywhere below.
                BackendApiCallerStockMgr stockMgrApiCaller = new BackendApiCallerStockMgr((IContext)base.PlmContext, ContributorRole.User);
                StockContext stockContext = new StockContext(base.BaseInfoApiCaller, stockMgrApiCaller, base.PlmContext.CpyId, base.PlmContext.UserId);

                // Stored as the StockContext that GetUsers, GetWebDataList, SaveWebData,
                // DeleteWebData and ExecWebApiCall test for null.
                _context = new StockArticleContext(stockContext);
            }

            // Fetched once and kept; every grid load passes this same list to
            // ToViewModelObjectList.
            List<IUserDto> users = GetUsers();
            usersDtoList = users;

            base.SetFirstControl(base.Form.dtiDateFrom);

            SetDataGridViews();

            SetComboBoxes();

            // The detail frame stays disabled until a load completes with a current row, or until
            // the user selects one.
            base.Form.frmFlux.Enabled = false;
            
            // These values only seed the filter controls; the query fields are copied from the
            // controls in btnApplyFilter_Click.
            base.Form.dtiDateFrom.Value = DateTime.Now.AddDays(-30);
            base.Form.dtiDateTo.Value = DateTime.Now;

            // Delete stays disabled until a load returns at least one row.
            base.DisableBtnDelete = true;
        }
        #region Fields.
        /// <summary>
        /// Holds the currently selected entry. It starts as a model over an empty DTO so that
        /// SetView and AfterCancel, which read it without a null check, have an object before any
        /// row is selected.
        /// </summary>
        private LinkWebApiViewModel linkWebViewModelCanceled = new LinkWebApiViewModel(new LinkWebDataDto(), null, null);

        /// <summary>
        /// Null means the local table path; non-null means the backend API path.
        /// </summary>
        private StockContext _context;
        private List<IUserDto> usersDtoList;
        private TradComboList<TradComboListItem> fluxTypeList;
        private TradComboList<TradComboListItem> fluxViewList;
        /// <summary>
        /// Cached feature info; _SuppliesManagementPri only looks it up while this is still null.
        /// </summary>
        private FeatureInfo _suppliesManagementFeatureInfo;

        // Flux config fields.
        private DateTime fluxDateFrom = DateTime.Now;
        private DateTime fluxDateTo = DateTime.Now.AddDays(-7);
        private LinkWDataAction fluxType;
        private LinkWDataFluxShow fluxView;
        private string fluxTextFilter;
		#endregion

		#region Methods.
		/// <summary>
		/// Returns true only when the manager is initialised, the cache is still empty, and the
		/// feature entry found is non-null and valid. Once the field is set, later calls return
		/// false, so the result is only meaningful on the first call, which is the constructor's.
		/// </summary>
		private bool _SuppliesManagementPri()
		{
			if (Manager.Initialized && _suppliesManagementFeatureInfo == null)
			{
				_suppliesManagementFeatureInfo = Manager.CompleteFeatureInfoList[Features.SuppliesManagement];

				return _suppliesManagementFeatureInfo != null && _suppliesManagementFeatureInfo.IsValid;
			}

			return false;
		}

		/// <summary>
		/// Any property change on the selected model re-evaluates whether the grid and filter panel
		/// must stay locked, and refreshes the save buttons.
		/// </summary>
		private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetChanged(e.PropertyName);
            EnableSaveButtons();
        }

        /// <summary>
        /// Refreshes button and ribbon state as a load starts; IsLoading reads the grid's
        /// wait-animation flag.
        /// </summary>
        private void dgvFluxList_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            SetView();
        }

        /// <summary>
        /// Runs the query with the filter fields last captured by Apply filter. A NotFound from the
        /// API is treated as "no rows" without a message, while any other failure is shown to the
        /// user. The grid always gets a list, empty on error.
        /// </summary>
        private void dgvFluxList_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            LinkWebApiViewDataList list = null;

            try
            {
                // The user list and the translated flux type list are passed so the view models
                // can show readable values for ids and action codes.
                list = LinkWebApiViewDataList.ToViewModelObjectList(GetWebDataList(), usersDtoList, fluxTypeList, false);
            }
            catch (ApiException ex)
            {
                if (ex.StatusCode != HttpStatusCode.NotFound)
	            {
		            MessageBox.Show(ex);
	            }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            // Falls back to an empty list so the grid never receives a null source.
            e.DataSource = list ?? new LinkWebApiViewDataList(false) ;
        }

        /// <summary>
        /// Runs after the grid has its data. It disables the detail frame, reports any load error,
        /// refreshes button state and clears the status text. It then either binds the current row
        /// into the detail area or clears that area.
        /// </summary>
        private void dgvFluxList_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
			LinkWebApiViewDataList list = null;

            base.Form.frmFlux.Enabled = false;

            if (e.Error != null)
            {
                DataMessageBox.Show(e.Error);
            }

            SetView();

            ClearStateString();

            // Any other source type leaves list null, which falls into the empty branch below.
            if (e.DataSource is LinkWebApiViewDataList)
            {
                list = e.DataSource as LinkWebApiViewDataList;
            }

            // A non-empty result enables delete. With a current row, that row's model becomes the
            // shared selected model and the frame is enabled again.
            if (list != null && list.Count > 0)
            {
                base.DisableBtnDelete = false;

                if (base.Form.dgvFluxList.CurrentRow != null)
                {
                    SetCurrentDataGridViewDetailForm(base.Form.dgvFluxList.CurrentRow.DataBoundItem as LinkWebApiViewModel);
                    base.Form.frmFlux.Enabled = true;
                }
                else
                {
                    ClearCurrentDataGridViewDetailForm();
                }
            }
            else
            {
                base.DisableBtnDelete = true;

                ClearCurrentDataGridViewDetailForm();
            }
        }

        /// <summary>
        /// Ignored while a load is running, because LoadDataAutoCompleted does the binding once the
        /// data is in place.
        /// </summary>
        private void dgvFluxList_CurrentRowChanged(object sender, EventArgs e)
        {
	        if (!IsLoading())
            {
                if (base.Form.dgvFluxList.CurrentRow != null)
                {
                    SetCurrentDataGridViewDetailForm(base.Form.dgvFluxList.CurrentRow.DataBoundItem as LinkWebApiViewModel);
                    base.Form.frmFlux.Enabled = true;
                }
                else
                {
                    ClearCurrentDataGridViewDetailForm();
                }
            }
        }

        /// <summary>
        /// Snapshots the filter controls into the fields that GetWebDataList reads, so editing the
        /// controls has no effect until this button is clicked.
        /// </summary>
        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            fluxDateFrom = base.Form.dtiDateFrom.Value;
            fluxDateTo = base.Form.dtiDateTo.Value;

            // Casting SelectedIndex to the enum requires the combo items to be in the same order
            // as the enum values.
            fluxType = (LinkWDataAction)base.Form.ccbFluxType.SelectedIndex;
            fluxView = (LinkWDataFluxShow)base.Form.ccbFluxView.SelectedIndex;

            fluxTextFilter = base.Form.tbInTextSearch.Text;

            // Starts the three-stage grid load described in the handlers above.
            base.Form.dgvFluxList.LoadDataAuto();
        }

        /// <summary>
        /// After confirmation, rebuilds the stored call description from UrlData, injects the
        /// edited Send text as the body and executes the call. The outcome is copied back onto the
        /// selected model, and the model is saved.
        /// </summary>
        private void btnResend_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Traduction.TradWord(global::aps.aicm(184326)), Traduction.TradWord(global::aps.aicm(187756)), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                EntryPointCallerResultDataDto resultDataParam;

                // Null when the text cannot be parsed; ConvertJsonToObject has already shown an
                // error in that case, so the method just stops.
                resultDataParam = ConvertJsonToObject<EntryPointCallerResultDataDto>(linkWebViewModelCanceled.UrlData);

                if (resultDataParam == null)
                {
                    return;
                }

                // The body takes the current text in the media type already recorded; with no
                // text, the body's raw data is cleared so no stale payload is sent.
                if (!string.IsNullOrEmpty(linkWebViewModelCanceled.Send))
                {
                    resultDataParam.FromBodyParameter.SetCData(linkWebViewModelCanceled.Send, resultDataParam.FromBodyParameter.MediaType);
                }
                else
                {
                    resultDataParam.FromBodyParameter.RawData = null;
                }

                // The previous response is cleared so the call result starts from an empty
                // response.
                resultDataParam.Response.RawData = null;

                // The as-cast yields null for any other result type, in which case nothing on the
                // model is changed.
                EntryPointCallerResultDataDto dataResult = ExecWebApiCall(resultDataParam) as EntryPointCallerResultDataDto;

                if (dataResult != null)
                {
                    linkWebViewModelCanceled.Response = dataResult.Response.GetCData();

                    linkWebViewModelCanceled.ResponseStatus = dataResult.ResponseStatus;

                    // Status is 1 only for HTTP 200. For example, a 200 gives 1, while a 201 or a
                    // 500 gives 0.
                    linkWebViewModelCanceled.Status = (short)(dataResult.ResponseStatus == 200 ? 1 : 0);
                    
                    base.Form.dgvFluxList.Refresh();
                    base.Form.tbResponse.Refresh();

                    // Clicking the save button programmatically sends the updated entry through
                    // the normal save path, DoSave.
                    base.Form.tsBtnSave.RaiseClick();
                }
            }
        }

        /// <summary>
        /// Opens the parameter dialog on the entry's parsed call description, or on a new one when
        /// parsing fails or the text is empty. On OK, the same instance the dialog worked on is
        /// serialised back into UrlData; on Cancel, UrlData is left as it was.
        /// </summary>
        private void btnCreateData_Click(object sender, EventArgs e)
        {
            EntryPointCallerResultDataDto resultDataParam;

            resultDataParam = ConvertJsonToObject<EntryPointCallerResultDataDto>(linkWebViewModelCanceled.UrlData);

            if (resultDataParam == null)
            {
                resultDataParam = new EntryPointCallerResultDataDto();
            }

            FormWebApiCreateParamManager formParam = new FormWebApiCreateParamManager(resultDataParam, _context);

            // The using block disposes the dialog manager whether or not the user confirms.
            using (formParam)
            {
                formParam.Load();

                if (formParam.ShowDialog() == DialogResult.OK)
                {
                    // Update data on this form.
                    linkWebViewModelCanceled.UrlData = ConvertObjectToJson(resultDataParam);

                    base.Form.dgvFluxList.Refresh();
                    base.Form.tbUrlParam.Refresh();
                }
            }
        }

        /// <summary>
        /// After confirmation, marks the entry as handled by hand: status 2, response status 200,
        /// and the confirmation caption as response text. Nothing is saved here; the change is left
        /// for the save button.
        /// </summary>
        private void btnFixed_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Traduction.TradWord(global::aps.aicm(187825)), Traduction.TradWord(global::aps.aicm(187835)), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                linkWebViewModelCanceled.Status = 2;
                linkWebViewModelCanceled.ResponseStatus = 200;
                linkWebViewModelCanceled.Response = Traduction.TradWord(global::aps.aicm(187835));
                base.Form.dgvFluxList.Refresh();
            }
        }

        /// <summary>
        /// Subscribes only for models with a positive Id. UnhandleViewModelEvents uses the same
        /// test, so subscribe and unsubscribe stay paired for the same model.
        /// </summary>
        private void HandleViewModelEvents()
        {
            if (linkWebViewModelCanceled != null && linkWebViewModelCanceled.Id > 0)
            {
                linkWebViewModelCanceled.PropertyChanged += Item_PropertyChanged;
            }
        }

        private void UnhandleViewModelEvents()
        {
            if (linkWebViewModelCanceled != null && linkWebViewModelCanceled.Id > 0)
            {
                linkWebViewModelCanceled.PropertyChanged -= Item_PropertyChanged;
            }
        }

        /// <summary>
        /// Deserialises with Newtonsoft.Json. On any exception it shows an error box and returns
        /// null, so callers only need a null check.
        /// </summary>
        private T ConvertJsonToObject<T>(string json) where T : class
        {
            T result = default(T);

            try
            {
                result = JsonConvert.DeserializeObject<T>(json);
            }
            catch
            {
                MessageBox.Show(Traduction.TradWord(global::aps.aicm(187785)), Traduction.TradWord(global::aps.aicm(187879)), SP_Message_Image.Error, MessageBoxButtons.OK);

                result = default(T);
            }

            return result;
        }

        /// <summary>
        /// Produces indented JSON for display in the URL parameter text box; returns null after
        /// showing an error if serialisation throws.
        /// </summary>
        private string ConvertObjectToJson(object value)
        {
            string json = null;

            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();

                settings.Formatting = Formatting.Indented;

                json = JsonConvert.SerializeObject(value, Formatting.Indented, settings);
            }
            catch
            {
                MessageBox.Show(Traduction.TradWord(global::aps.aicm(187898)), Traduction.TradWord(global::aps.aicm(187428)), SP_Message_Image.Error, MessageBoxButtons.OK);

                json = null;
            }

            return json;
        }

        /// <summary>
        /// Switches the shared selection. The old model's handler is detached before the field is
        /// replaced, otherwise edits to the previous row would keep locking the grid. The new model
        /// is then bound, subscribed, wired to the text boxes and reflected in button state, in
        /// that order.
        /// </summary>
        private void SetCurrentDataGridViewDetailForm(LinkWebApiViewModel viewModel)
        {
            if (linkWebViewModelCanceled != null && linkWebViewModelCanceled.Id > 0)
            {
                UnhandleViewModelEvents();
            }

            linkWebViewModelCanceled = viewModel;

            base.Form.bsViewModel.DataSource = linkWebViewModelCanceled;

            HandleViewModelEvents();

            SetDataBindings();

            SetView();
        }

        /// <summary>
        /// Detaches the change handler while the bound text boxes are emptied, so the clearing does
        /// not reach Item_PropertyChanged and lock the grid. It reattaches the handler afterwards.
        /// </summary>
        private void ClearCurrentDataGridViewDetailForm()
        {
            UnhandleViewModelEvents();

            // Clear controls.
            base.Form.tbFromBody.Text = string.Empty;
            base.Form.tbUrlParam.Text = string.Empty;
            base.Form.tbResponse.Text = string.Empty;

            HandleViewModelEvents();
        }

        /// <summary>
        /// Tooltips are set after base.Load so the buttons are fully initialised before they are
        /// changed.
        /// </summary>
        public override void Load()
        {
            base.Load();

            base.Form.btnResend.Tooltip = Traduction.TradWord(global::aps.aicm(187413));
            base.Form.btnFixed.Tooltip = Traduction.TradWord(global::aps.aicm(187462));
            base.Form.btnCreateData.Tooltip = Traduction.TradWord(global::aps.aicm(187474));
        }

        /// <summary>
        /// After a cancel, the model's property cache is cleared, and SetChanged then unlocks the
        /// grid and filter panel if no undo information remains.
        /// </summary>
        protected override void AfterCancel()
        {
            base.AfterCancel();

            linkWebViewModelCanceled.ClearPropertyCache();

            SetChanged(null);
        }

        /// <summary>
        /// Deletes the selected entry through the active data path. e.Cancel is set to whether the
        /// delete reported at least one affected record, and to false when there is no model or no
        /// positive Id. After a delete attempt the detail area is cleared and the grid reloaded.
        /// </summary>
        protected override void DoDelete(CancelEventArgs e)
        {
            base.DoDelete(e);

            if (linkWebViewModelCanceled != null)
            {
                UnhandleViewModelEvents();

                LinkWebDataDto dto = linkWebViewModelCanceled.ModelObject as LinkWebDataDto;

                if (dto != null && dto.Id > 0)
                {
                    e.Cancel = DeleteWebData(dto.Id) > 0;

                    ClearCurrentDataGridViewDetailForm();

                    base.Form.dgvFluxList.LoadDataAuto();
                }
                else
                {
                    e.Cancel = false;
                }
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// The base save machinery calls DoSave through this delegate.
        /// </summary>
        protected override Func<SaveResult> GetSaveFunction()
        {
            return DoSave;
        }

        /// <summary>
        /// Wires the grid's three load stages, row changes and the four buttons; UnhandleEvents
        /// removes the same set.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            base.Form.dgvFluxList.BeginLoadDataAuto += dgvFluxList_BeginLoadDataAuto;
            base.Form.dgvFluxList.LoadingDataAuto += dgvFluxList_LoadingDataAuto;
            base.Form.dgvFluxList.LoadDataAutoCompleted += dgvFluxList_LoadDataAutoCompleted;

            base.Form.dgvFluxList.CurrentRowChanged += dgvFluxList_CurrentRowChanged;
            base.Form.btnApplyFilter.Click += btnApplyFilter_Click;
            base.Form.btnResend.Click += btnResend_Click;
            base.Form.btnFixed.Click += btnFixed_Click;
            base.Form.btnCreateData.Click += btnCreateData_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            base.Form.dgvFluxList.LoadingDataAuto -= dgvFluxList_LoadingDataAuto;

            base.Form.dgvFluxList.BeginLoadDataAuto -= dgvFluxList_BeginLoadDataAuto;
            base.Form.btnResend.Click -= btnResend_Click;
            base.Form.btnFixed.Click -= btnFixed_Click;
            base.Form.btnCreateData.Click -= btnCreateData_Click;
            base.Form.btnApplyFilter.Click -= btnApplyFilter_Click;
            base.Form.dgvFluxList.CurrentRowChanged -= dgvFluxList_CurrentRowChanged;
            base.Form.dgvFluxList.LoadDataAutoCompleted -= dgvFluxList_LoadDataAutoCompleted;
        }
        /// <summary>
        /// A new entity gets the current company id straight after base creation.
        /// </summary>
        protected override void New(IViewModelObjectBase entity1, string newEntityName)
        {
            base.New(entity1, newEntityName);

            SetCpyId(entity1);
        }

        /// <summary>
        /// Only the first entity is forwarded; entity2 is not used here.
        /// </summary>
        protected override void Open(IViewModelObjectBase entity1, IViewModelObjectBase entity2)
        {
            base.Open(entity1);
        }

        /// <summary>
        /// Bindings and the model's change handler are dropped before the form closes, so no late
        /// property change reaches a closing form.
        /// </summary>
        protected override void BeforeClose(CancelEventArgs e)
        {
            base.BeforeClose(e);

            ClearDataBindings();

            UnhandleViewModelEvents();
        }

        /// <summary>
        /// Reattaches the change handler for the current model and re-evaluates the grid and filter
        /// lock.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            HandleViewModelEvents();

            SetChanged(null);
        }

        /// <summary>
        /// Existing bindings are cleared first, because this runs on every row selection and would
        /// otherwise add duplicate bindings to the same text boxes.
        /// </summary>
        protected override void SetDataBindings()
        {
            ClearDataBindings();

            base.Form.bsViewModel.DataSource = linkWebViewModelCanceled;

            // Body, URL parameters and response text boxes bind to the model's Send, UrlData and
            // Response properties.
            base.AddViewModelDataBinding(base.Form.tbFromBody, "Text", nameof(LinkWebApiViewModel.Send));
            base.AddViewModelDataBinding(base.Form.tbUrlParam, "Text", nameof(LinkWebApiViewModel.UrlData));
            base.AddViewModelDataBinding(base.Form.tbResponse, "Text", nameof(LinkWebApiViewModel.Response));
        }

        private void SetDataGridViews()
        {
            Jalvavel.Forms.Plm.Stock.BuildStockColumns.WebApiCockpit(base.Form.dgvFluxList);
        }

        /// <summary>
        /// Builds both filter combos from every value of their enums, translates the item texts
        /// with DoTrad, and binds them using the shared display and value member names.
        /// </summary>
        private void SetComboBoxes()
        {
            base.Form.ccbFluxType.Items.Clear();
            
            fluxTypeList = TradComboListHelper.GetAll<LinkWDataAction>();
            fluxTypeList.DoTrad();

            fluxViewList = TradComboListHelper.GetAll<LinkWDataFluxShow>();

            base.Form.ccbFluxView.DisplayMember = TradComboListItem.TradTextConstant;
            base.Form.ccbFluxType.DisplayMember = TradComboListItem.TradTextConstant;

            base.Form.ccbFluxView.Items.Clear();


            base.Form.ccbFluxType.DataSource = fluxTypeList;

            base.Form.ccbFluxType.ValueMember = TradComboListItem.ValueConstant;
            base.Form.ccbFluxView.ValueMember = TradComboListItem.ValueConstant;
            
            fluxViewList.DoTrad();

            base.Form.ccbFluxView.DataSource = fluxViewList;
        }

        /// <summary>
        /// The ribbon tab is enabled only when no load is running and the save button is disabled,
        /// that is, when there are no pending edits. Resend needs a writable entry with non-empty
        /// UrlData, and Create data needs a writable entry. Fixed is disabled only when FluxError
        /// is 1.
        /// </summary>
        private void SetView()
        {
            bool canView = !IsLoading() && !base.Form.tsBtnSave.Enabled;

            base.RibbonToolPanel.TabEnabled = canView;

            if (!linkWebViewModelCanceled.ReadOnly)
            {
                    base.Form.btnResend.Enabled = !string.IsNullOrEmpty(linkWebViewModelCanceled.UrlData);
                    base.Form.btnCreateData.Enabled = true;
            }
            else
            {
                base.Form.btnResend.Enabled = false;
                base.Form.btnCreateData.Enabled = false;
            }

            if (linkWebViewModelCanceled.FluxError == 1)
            {
                base.Form.btnFixed.Enabled = false;
            }
            else
            {
                base.Form.btnFixed.Enabled = true;
            }
        }

        /// <summary>
        /// True while the grid shows its wait animation, which stands for "a load is in progress".
        /// </summary>
        private bool IsLoading()
        {
            return base.Form.dgvFluxList.EnableWaitAnim;
        }

        /// <summary>
        /// Resets the status text to empty after each load.
        /// </summary>
        private void ClearStateString()
        {
            string state = string.Empty;

            Traduction.TradWord(global::aps.aicm(187296));

            base.SetStateString(state);
        }

        /// <summary>
        /// While the selected saved model holds undo information, the grid and filter panel are
        /// disabled. This forces a save or a cancel before another row or filter can be chosen.
        /// </summary>
        private void SetChanged(string propertyName = null)
        {
            if (linkWebViewModelCanceled != null && linkWebViewModelCanceled.Id > 0)
            {
                base.Form.dgvFluxList.Enabled = !linkWebViewModelCanceled.HasUndoInfoStored();
                base.Form.pnlTopFilter.Enabled = !linkWebViewModelCanceled.HasUndoInfoStored();
            }
        }
		#endregion

		#region Custom method tools.
		#region Rest API processes.
		/// <summary>
		/// Executes the call described by the DTO. The backend path returns whatever the stock API
		/// caller produces. The local path works on a clone of the input and returns the clone
		/// unchanged when the auth method is None. Otherwise it calls the endpoint and records the
		/// response body, exception text and status code. For example, a Get call with Bearer auth
		/// goes to HttpGet with AdditionalParameter, and its text is stored in the clone's response
		/// media type.
		/// </summary>
		private IEntryPointCallerResultDataDto ExecWebApiCall(EntryPointCallerResultDataDto entryPointCallerResultDataDtoIn)
        {
            EntryPointCallerResultDataDto entryPointCallerResultDataDtoOut;

            if (_context != null)
            {
                return _context.StockMgrApiCaller.ExecWebApiCall(entryPointCallerResultDataDtoIn);
            }

			entryPointCallerResultDataDtoOut = entryPointCallerResultDataDtoIn.Clone() as EntryPointCallerResultDataDto;

            if (entryPointCallerResultDataDtoIn.AuthMethod == EntryPointCaller.AuthMethod.None)
            {
                return entryPointCallerResultDataDtoOut;
            }

            var waBaseData = new WaBaseData(entryPointCallerResultDataDtoIn.PcName, entryPointCallerResultDataDtoIn.PcPort, entryPointCallerResultDataDtoIn.UrlName, entryPointCallerResultDataDtoIn.UseHttps, entryPointCallerResultDataDtoIn.UserName, entryPointCallerResultDataDtoIn.Pwd);

            if (waBaseData != null)
            {
                // Basic is the default, so any auth method other than Basic or Bearer is sent as
                // Basic.
                var chosenAuth = WaEntryPointCaller.AuthMethod.Basic;

                switch (entryPointCallerResultDataDtoIn.AuthMethod)
                {
                    case EntryPointCaller.AuthMethod.Basic:
                        {
                            chosenAuth = WaEntryPointCaller.AuthMethod.Basic;
                            break;
                        }
                    case EntryPointCaller.AuthMethod.Bearer:
                        {
                            chosenAuth = WaEntryPointCaller.AuthMethod.Bearer;
                            break;
                        }
                }

                var waEntryPointCaller = new WaEntryPointCaller(waBaseData, entryPointCallerResultDataDtoIn.IgnoreUriInValidation, chosenAuth);

                if (waEntryPointCaller != null)
                {
                    // The content type stays null for media types other than the three handled
                    // cases.
                    string contentType = null;

                    switch (entryPointCallerResultDataDtoIn.FromBodyParameter.MediaType)
                    {
                        case EntryPointCaller.MediaType.Json:
                            {
                                contentType = global::aps.aicm(187281);
                                break;
                            }
                        case EntryPointCaller.MediaType.ApplicationXml:
                            {
                                contentType = global::aps.aicm(187376);
                                break;
                            }
                        case EntryPointCaller.MediaType.ApplicationText:
                            {
                                contentType = global::aps.aicm(187337);
                                break;
                            }
                    }

                    // Every call type other than Get, including Patch, is sent through HttpPost
                    // together with the body data.
                    if (entryPointCallerResultDataDtoIn.CallType == EntryPointCaller.CallType.Get)
                    {
                        entryPointCallerResultDataDtoOut.Response.SetCData(waEntryPointCaller.HttpGet(entryPointCallerResultDataDtoIn.AdditionalParameter), entryPointCallerResultDataDtoOut.Response.MediaType);
                    }
                    else // If as Post Or Patch.
                    {
                        entryPointCallerResultDataDtoOut.Response.SetCData(waEntryPointCaller.HttpPost(entryPointCallerResultDataDtoIn.AdditionalParameter, entryPointCallerResultDataDtoIn.FromBodyParameter.GetCData(), contentType), entryPointCallerResultDataDtoOut.Response.MediaType);
                    }

                    // LastException and LastStatusCode are read after the call, so they describe
                    // this request.
                    entryPointCallerResultDataDtoOut.Exception = waEntryPointCaller.LastException;

                    entryPointCallerResultDataDtoOut.ResponseStatus = waEntryPointCaller.LastStatusCode;
                }
                else
                {
                    entryPointCallerResultDataDtoOut.ResponseStatus = (int)HttpStatusCode.PreconditionFailed;

                    entryPointCallerResultDataDtoOut.Exception = HttpStatusCode.PreconditionFailed.ToString();

                    return entryPointCallerResultDataDtoOut;
                }
            }
            else
            {
                entryPointCallerResultDataDtoOut.ResponseStatus = (int)HttpStatusCode.PreconditionFailed;

                entryPointCallerResultDataDtoOut.Exception = HttpStatusCode.PreconditionFailed.ToString();

                return entryPointCallerResultDataDtoOut;
            }

			return entryPointCallerResultDataDtoOut;
        }
		#endregion

		#region Data access.
		/// <summary>
		/// Returns users from the backend when a context exists; otherwise maps every local Users
		/// row to a DTO.
		/// </summary>
		private List<IUserDto> GetUsers()
        {
            if (_context != null)
            {
                return _context.BaseInfoApiCaller.GetUsers();
            }

            Users_Table users_Table = Users_Factory.GetAll();

            var rows = new List<IUserDto>();

            foreach (Users_Row row in users_Table)
            {
                rows.Add(CreateUserDto(row));
            }

            return rows;
        }

        /// <summary>
        /// Queries entries between fluxDateFrom and fluxDateTo, filtered by action type, view and
        /// text, through the active data path. The local path returns an empty list when no rows
        /// match.
        /// </summary>
        private List<ILinkWebDataDto> GetWebDataList()
        {
            if (_context != null)
            {
                return _context.StockMgrApiCaller.GetWebDataList(fluxDateFrom, fluxDateTo, fluxType, fluxView, fluxTextFilter);
            }
            else
            {
                List<Link_Web_Data_Row> data = Link_Web_Data_Factory.GetByFilter(
                        new GetByFilterParameterClass()
                        {
                            StartDate = fluxDateFrom,
                            EndDate = fluxDateTo,
                            FluxShow = fluxView,
                            FluxType = fluxType,
                            InTextFilter = fluxTextFilter
                        }
                    );

                if (data.Count <= 0)
                {
                    return new List<ILinkWebDataDto>();
                }

                var rows = new List<ILinkWebDataDto>();

                foreach (Link_Web_Data_Row row in data)
                {
                    rows.Add(CreateLinkWebDataDto(row));
                }

                return rows;
            }
        }

        /// <summary>
        /// The backend path returns the API's result. The local path stamps the sender, the send
        /// time, and the owner when none is set, then updates the existing row. It never inserts: a
        /// missing Id returns -1, which makes DoSave's positive test fail.
        /// </summary>
        private int SaveWebData(LinkWebDataDto dtoIn)
        {
            if (_context != null)
            {
                return _context.StockMgrApiCaller.SaveWebData(dtoIn);
            }
            else
            {
                Link_Web_Data_Table table;
                Link_Web_Data_Row row;

                if (!dtoIn.UsrId.HasValue)
                {
                    dtoIn.UsrId = CurrentUser.ID;
                }

                dtoIn.UsrIdSend = CurrentUser.ID;

                dtoIn.DateSend = DateTime.Now;

                table = Link_Web_Data_Factory.GetById(dtoIn.Id);

                if (table.Count <= 0)
                {
                    return -1;
                }

                row = table[0];

                FillLinkWebDataRow(dtoIn, row);

                Link_Web_Data_Factory.Save(table);

                return dtoIn.Id;
            }
        }

        /// <summary>
        /// Returns the delete result of the active path; DoDelete treats any value above zero as a
        /// successful delete.
        /// </summary>
        private int DeleteWebData(int idIn)
        {
            if (_context != null)
            {
                return _context.StockMgrApiCaller.DeleteWebData(idIn);
            }
            else
            {
                return Link_Web_Data_Factory.DeleteById(idIn);
            }
        }

        /// <summary>
        /// Returns null for a null row. Missing numeric and flag columns fall back to 0 and false
        /// through the conversion defaults.
        /// </summary>
        private UserDto CreateUserDto(Users_Row row)
        {
            UserDto dto = null;

            if (row != null)
            {
                dto = new UserDto
                {
                    Id = row.USR_ID.ToInt32(0),
                    Login = row.USR_LOG.ToString(),
                    Pwd = row.USR_PWD.ToString(),
                    Name = row.USR_NAM.ToString(),
                    FirstName = row.USR_NAM.ToString(),
                    Enabled = row.USR_ACT.ToBoolean(false),
                    Visible = row.USR_VIS.ToBoolean(false),
                };
            }

            return dto;
        }

        /// <summary>
        /// Returns null for a null row. Numeric columns fall back to 0, the optional user ids and
        /// send date stay nullable, and ReadOnly defaults to false.
        /// </summary>
        private LinkWebDataDto CreateLinkWebDataDto(Link_Web_Data_Row row)
        {
            LinkWebDataDto dto = null;

            if (row != null)
            {
                dto = new LinkWebDataDto
                {
                    Id = row.LWD_ID.ToInt32(0),
                    Status = (short)row.LWD_STATUS.ToInt32(0),
                    UrlData = row.LWD_URL_DATA.ToString(),
                    Action = row.Fld_LWD_ACTION,
                    ActionId = row.LWD_ID_ACTION.ToInt32(0),
                    Type = row.Fld_LWD_TYPE,
                    ActionDate = row.LWD_ACT_DATE.ToDateTime(true),
                    DateSend = row.LWD_DATE_SEND.ToDateTimeNullable(),
                    Response = row.LWD_RESPONSE.ToString(),
                    Send = row.LWD_SEND.ToString(),
                    ResponseStatus = row.LWD_RESPONSE_STATUS.ToInt32(0),
                    UsrId = row.LWD_USR.ToInt32Nullable(),
                    UsrIdSend = row.LWD_USR_SEND.ToInt32Nullable(),
                    LnkId = row.LNK_ID.ToInt32(0),
                    ReadOnly = row.LWD_READONLY.ToBoolean(false),
                };
            }

            return dto;
        }

        /// <summary>
        /// Copies every DTO field onto the row; nothing happens if either argument is null.
        /// </summary>
        private void FillLinkWebDataRow(LinkWebDataDto dtoIn, Link_Web_Data_Row row)
        {
            if (dtoIn != null && row != null)
            {
                int? wDataUserId = dtoIn.UsrId.HasValue ? dtoIn.UsrId : default(int?);
                int? wDataUserSendId = dtoIn.UsrIdSend.HasValue ? dtoIn.UsrIdSend : default(int?);
                DateTime? dataSendtime = dtoIn.DateSend.HasValue ? dtoIn.DateSend : default(DateTime?);

                // A LnkId of 0 or below is stored as a database null rather than as a zero link.
                if (dtoIn.LnkId > 0)
                {
                    row.LNK_ID = dtoIn.LnkId;
                }
                else
                {
                    row.LNK_ID = DBNull.Value;
                }

                row.Fld_LWD_ACTION = dtoIn.Action;
                row.Fld_LWD_TYPE = dtoIn.Type;
                row.LWD_STATUS = dtoIn.Status.ToByte(0);
                row.LWD_URL_DATA = dtoIn.UrlData;
                row.LWD_RESPONSE_STATUS = dtoIn.ResponseStatus;
                row.LWD_USR = wDataUserId.ToIdValue();
                row.LWD_USR_SEND = wDataUserSendId.ToIdValue();
                row.LWD_ID_ACTION = dtoIn.ActionId;
                row.LWD_ACT_DATE = dtoIn.ActionDate;
                row.LWD_DATE_SEND = dataSendtime.ToDateTimeNullable();
                row.LWD_SEND = dtoIn.Send;
                row.LWD_RESPONSE = dtoIn.Response;
                row.LWD_READONLY = dtoIn.ReadOnly;
            }
        }

        /// <summary>
        /// A positive save result clears the model's property cache. That releases the grid and
        /// filter lock through SetChanged, and SetView then re-enables the ribbon tab and buttons.
        /// </summary>
        private SaveResult DoSave()
        {
            LinkWebDataDto dto = linkWebViewModelCanceled != null ? linkWebViewModelCanceled.ModelObject as LinkWebDataDto : null;

			if (dto != null)
            {
                if (SaveWebData(dto) > 0)
                {
                    linkWebViewModelCanceled.ClearPropertyCache();

                    SetChanged(null);

                    SetView();
                }
            }
            
            // With no model object, the result carries Id 0, the placeholder id.
            return new SaveResult(dto, dto != null ? dto.Id : 0);
        }
		#endregion
		#endregion
	} // End class.
} // End namespace.
