/*
 * Drives a two-tab browser for stock purchase requests: one tab lists contracts or projects, and
 * the other lists purchase requests narrowed by the row picked there. Both lists are loaded on
 * demand through the StockContext's API caller. The top selector decides which filter list is
 * built, and the picked item (selectedProject) becomes the contract or project id of the
 * purchase-request query, together with the status and production-change selectors. Deletions are
 * first collected as ids, which puts the form into save/cancel mode, and they reach the API only
 * in AfterSave. Create, open, duplicate and status changes run through modal dialogs followed by a
 * reload. Selector choices are written to configuration on close and read back when the form
 * becomes visible.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.ProjectManager;
using ElnoRa.Data.Alridex.Stock;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using NormeLin.Base.Filter;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.TradCombos;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Param = ValvoNia.Base.Param;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm.Stock
{
	/// <summary>
	/// The parameterless constructor only prepares controls and leaves _stockContext unset, so
	/// loading, unit handling and every API call depend on the StockContext overload having run.
	/// </summary>
	public class FormStockPurchaseRequestsManager : FormStandardManager<FormStockPurchaseRequests>
	{
		#region Private Members

		/// <summary>
		/// The contract or project picked on the filter tab. It is null under the All filter, or
		/// when the current filter row is missing or has Id -1. It is passed to the detail dialogs
		/// and supplies the contract or project id for the purchase-request query.
		/// </summary>
		private IViewModelObjectBase selectedProject = null;
		/// <summary>
		/// Filled only when Param.DrawingStatus is true; otherwise it stays null and is handed to
		/// the filter column builder as null.
		/// </summary>
		private DrawingStatusCollection drawingStatusCollection;
		private List<string> projectStatus = null;
		private StockContext _stockContext;
		/// <summary>
		/// Ids waiting for deletion, collected by DgvPurchaseRequests_BeforeDelete and sent in
		/// AfterSave. The set is not emptied after sending; BeforeDelete instead starts a new set
		/// whenever no save is pending.
		/// </summary>
		private HashSet<int> _deletedPurchaseRequestsIds;
		/// <summary>
		/// Taken from the Open key and sent as the first argument of the contract, project and
		/// purchase-request list calls; it stays -1 if Open has not run.
		/// </summary>
		private int _selectedProjectId = -1;
		private ValvoNia.Base.Element _selectedElement = ValvoNia.Base.Element.Null;

		/// <summary>
		/// Configuration attribute names shared by SaveLastFilter and LoadLastFilter; renaming one
		/// makes previously stored user choices unreachable.
		/// </summary>
		private const string PURCHASE_REQUEST_FILTER_KEY = "FormStockPurchaseRequests-PurchaseRequestFilter";
		private const string PURCHASE_REQUEST_STATUS_FILTER_KEY = "FormStockPurchaseRequests-PurchaseRequestStatusFilter";
		private const string PURCHASE_REQUEST_PRODUCTION_CHANGE = "FormStockPurchaseRequests-PurchaseRequestProductionChangeFilter";

		/// <summary>
		/// Reads and writes the top selector's value directly. The setter only assigns when the
		/// value differs, so writing the current value leaves the control untouched.
		/// </summary>
		private PurchaseRequestFilter _purchaseRequestFilter
		{
			get
			{
				return this.Form.stockPurchaseRequestsSelector.Value;
			}
			set
			{
				if (this.Form.stockPurchaseRequestsSelector.Value != value)
				{
					this.Form.stockPurchaseRequestsSelector.Value = value;
				}
			}
		}

		#endregion Private Members

		#region Constructor

		public FormStockPurchaseRequestsManager() : base()
		{
			this.Form.btnTest.Visible = Variables.RootParameters.IsOnDev;
			this.Form.pnlMain.Dock = DockStyle.Fill;

			this.Form.tsFilter.Visible = false;

			this.DisableBtnDelete = true;

			this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelFilter;
			this.Form.tsFilter.SelectedTab = this.Form.tiFilter;

			// Both selectors start disabled; EnableAllControls and EnableSelectors turn them on
			// once loads finish and the right tab is selected.
			this.Form.stockPurchaseRequestsStatusSelector.Enabled = false;
			this.Form.projectMgrStateFilterSelector.Enabled = false;

			// Binding to the list type gives the grid its schema before any data is loaded.
			this.Form.bsPurchaseRequests.DataSource = typeof(PurchaseRequestViewModelList);

			this.Form.dgvPurchaseRequests.SP_ContextMenuBar = this.Form.cmbPurchaseRequest;
			this.Form.dgvPurchaseRequests.SP_ContextMenuName = $"PurchaseRequest2";

			this.Form.stockPurchaseRequestsStatusSelector.MultiSelection = true;

			// With drawing status on, the project-state selector is shown and restored from the
			// user's last choice. That choice is stored under the form name plus the selector's
			// plugin key, the same key SaveLastFilter writes. Otherwise the selector is hidden and
			// set to AllStatus.
			if (Param.DrawingStatus == true)
			{
				// Project Control Status
				this.Form.projectMgrStateFilterSelector.Mode = ProjectManagerStateFilterSelectorMode.StockFilter;
				this.Form.projectMgrStateFilterSelector.Visible = true;
				this.Form.projectMgrStateFilterSelector.SetSelectedValues(this.Form.projectMgrStateFilterSelector.GetLastSelectionUser(this.Form.Name + this.Form.projectMgrStateFilterSelector.SPPluginDataKeyIdentifier));
			}
			else
			{
				this.Form.projectMgrStateFilterSelector.Visible = false;
				this.Form.projectMgrStateFilterSelector.Value = DrawingStatus.AllStatus;
			}

			if (Param.DrawingStatus == true)
			{
				this.drawingStatusCollection = NormeLin.Base.Param.Param_Factory.GetDrawingStatusCollection();
				SP_Traduction.TradProjectStatusTypeCollection(this.drawingStatusCollection, false);
			}

			// Starting with All takes the default branch: the filter tab is hidden,
			// selectedProject is cleared and the purchase-request tab is selected. LoadLastFilter
			// may later switch the selector to a saved value in FormVisible.
			this.InitStockPurchaseRequestsSelector(PurchaseRequestFilter.All);

			this.RefreshPurchaseRequestsSelectorStateString();

			if (Param.UniteDefaut == true)
				this.Form.btnSetUnit.Visible = false;
		}

		/// <summary>
		/// this() runs the shared control setup first. Column building needs StockLevelManagement,
		/// so it waits for the context. Contract-level management hides the Project filter button
		/// and the project-state selector; project-level management hides the Contract button.
		/// </summary>
		public FormStockPurchaseRequestsManager(StockContext stockContext) : this()
		{
			this._stockContext = stockContext;

			this.InitColumns();

			if (this._stockContext.StockLevelManagement == StockLevelManagement.Contract)
			{
				this.Form.stockPurchaseRequestsSelector.HideButton(PurchaseRequestFilter.Project);
				this.Form.projectMgrStateFilterSelector.Visible = false;
			}
			else if (this._stockContext.StockLevelManagement == StockLevelManagement.Project)
			{
				this.Form.stockPurchaseRequestsSelector.HideButton(PurchaseRequestFilter.Contract);
			}
		}

		#endregion Constructor

		#region Methods

		#region Events Management

		/// <summary>
		/// Each handler attached here has a matching removal in UnhandleEvents; keep the two lists
		/// in step when adding events.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			this.Form.btnRefresh.Click += this.FormStockPurchaseRequestsManager_RefreshButtonClick;
			this.Form.btnTest.Click += this.btnTest_Click;

			this.Form.spTabStrip1.SelectedTabChanged += this.SpTabStrip1_SelectedTabChanged;
			this.Form.btnEdition.Click += this.ReportButton_Click;

			this.Form.cmbPurchaseRequest.PopupOpen += this.ContextMenuBar_PopupOpen;
			this.Form.btnSetUnit.PropertyChanged += this.BtnSetUnit_PropertyChanged;

			this.Form.dgvFilter.BeginLoadDataAuto += this.DgvFilter_BeginLoadDataAuto;
			this.Form.dgvFilter.LoadingDataAuto += this.DgvFilter_LoadingDataAuto;

			this.Form.bsPurchaseRequests.CurrentItemChanged += this.BsPurchaseRequests_CurrentChanged;
			// Binds the tab button's text to the BindingSource Count, so the purchase-request tab
			// shows how many rows are loaded.
			this.Form.btnLevelPurchaseRequests.DataBindings.Add("Text", this.Form.bsPurchaseRequests, "Count", true);

			this.Form.dgvPurchaseRequests.CellDoubleClick += this.DgvPurchaseRequests_CellDoubleClick;
			this.Form.dgvPurchaseRequests.BeforeDelete += this.DgvPurchaseRequests_BeforeDelete;
			this.Form.dgvPurchaseRequests.BeginLoadDataAuto += this.DgvPurchaseRequests_BeginLoadDataAuto;
			this.Form.dgvPurchaseRequests.LoadingDataAuto += this.DgvPurchaseRequests_LoadingDataAuto;

			this.Form.dgvFilter.LoadDataAutoCompleted += this.DgvFilter_LoadDataAutoCompleted;
			this.Form.dgvPurchaseRequests.LoadDataAutoCompleted += this.DgvPurchaseRequests_LoadDataAutoCompleted;
			this.Form.dgvPurchaseRequests.ClickBtnNew += this.DgvPurchaseRequests_ClickBtnNew;
			this.Form.bsFilter.CurrentItemChanged += this.BsFilter_CurrentItemChanged;

			this.Form.projectMgrStateFilterSelector.ValueChanged += this.ProjectMgrState_ValueChanged;
			this.Form.stockPurchaseRequestsProductionChangeSelector.ValueChanged += this.StockPurchaseRequestsProductionChangeSelector_ValueChanged;

			this.Form.stockPurchaseRequestsSelector.ValueChanged += this.StockPurchaseRequestsSelector_ValueChanged;
			this.Form.stockPurchaseRequestsStatusSelector.ValueChanged += this.StockPurchaseRequestsStatusSelector_ValueChanged;

			this.Form.btnChangeStatus.Click += this.BtnChangeStatus_Click;
			this.Form.btnCopy.Click += this.BtnDuplicate_Click;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.Form.btnRefresh.Click -= this.FormStockPurchaseRequestsManager_RefreshButtonClick;
			this.Form.btnTest.Click -= this.btnTest_Click;

			this.Form.dgvFilter.BeginLoadDataAuto -= this.DgvFilter_BeginLoadDataAuto;
			this.Form.dgvFilter.LoadingDataAuto -= this.DgvFilter_LoadingDataAuto;

			this.Form.bsPurchaseRequests.CurrentItemChanged -= this.BsPurchaseRequests_CurrentChanged;
			// Clears every binding on that button, which covers the Count binding added in
			// HandleEvents.
			this.Form.btnLevelPurchaseRequests.DataBindings.Clear();

			this.Form.dgvPurchaseRequests.CellDoubleClick -= this.DgvPurchaseRequests_CellDoubleClick;
			this.Form.dgvPurchaseRequests.BeforeDelete -= this.DgvPurchaseRequests_BeforeDelete;
			this.Form.dgvPurchaseRequests.BeginLoadDataAuto -= this.DgvPurchaseRequests_BeginLoadDataAuto;
			this.Form.dgvPurchaseRequests.LoadingDataAuto -= this.DgvPurchaseRequests_LoadingDataAuto;

			this.Form.dgvFilter.LoadDataAutoCompleted -= this.DgvFilter_LoadDataAutoCompleted;
			this.Form.dgvPurchaseRequests.LoadDataAutoCompleted -= this.DgvPurchaseRequests_LoadDataAutoCompleted;
			this.Form.dgvPurchaseRequests.ClickBtnNew -= this.DgvPurchaseRequests_ClickBtnNew;

			this.Form.spTabStrip1.SelectedTabChanged -= this.SpTabStrip1_SelectedTabChanged;
			this.Form.btnEdition.Click -= this.ReportButton_Click;

			this.Form.cmbPurchaseRequest.PopupOpen -= this.ContextMenuBar_PopupOpen;
			this.Form.btnSetUnit.PropertyChanged -= this.BtnSetUnit_PropertyChanged;

			this.Form.bsFilter.CurrentItemChanged -= this.BsFilter_CurrentItemChanged;

			this.Form.projectMgrStateFilterSelector.ValueChanged -= this.ProjectMgrState_ValueChanged;
			this.Form.stockPurchaseRequestsProductionChangeSelector.ValueChanged -= this.StockPurchaseRequestsProductionChangeSelector_ValueChanged;

			this.Form.stockPurchaseRequestsSelector.ValueChanged -= this.StockPurchaseRequestsSelector_ValueChanged;
			this.Form.stockPurchaseRequestsStatusSelector.ValueChanged -= this.StockPurchaseRequestsStatusSelector_ValueChanged;

			this.Form.btnChangeStatus.Click -= this.BtnChangeStatus_Click;
			this.Form.btnCopy.Click -= this.BtnDuplicate_Click;
		}

		protected override void Open(string Key)
		{
			base.Open(Key);
			this._selectedProjectId = Key.ToInt32();
		}

		/// <summary>
		/// The display unit is restored for both the unit button and the context before
		/// LoadLastFilter. LoadLastFilter runs before Refresh, so the reload uses the restored
		/// selector values.
		/// </summary>
		protected override void FormVisible()
		{
			base.FormVisible();

			this.Form.btnSetUnit.SelectedUnit = StockContext.GetDisplayUnit(this.Form.Name, true);
			this._stockContext.DisplayUnit = StockContext.GetDisplayUnit(this.Form.Name, false);

			this.LoadLastFilter();

			this.Refresh();
		}

		protected override void BeforeClose()
		{
			base.BeforeClose();
			this.SaveLastFilter();
		}

		protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormShown(formManager, managedForm);

			// In technical debug mode, the child title shows the Id of bsPurchaseRequests.Current.
			// That is the row OpenTimeDialogPurchaseRequest opened; create mode is skipped because
			// no row applies.
			if (managedForm is FormStockPurchaseRequestManager form)
			{
				if (Variables.IsModeDebugTech)
				{
					if (!form.CreationMode)
						formManager.SetTitleExtension($" - [Id {((PurchaseRequestViewModel)this.Form.bsPurchaseRequests.Current).Id}]");
				}
			}
		}

		protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormClosed(formManager, managedForm);

			if (managedForm is FormStockPurchaseRequestManager form)
			{
				// Reloads only when the child dialog recorded an action, so closing a dialog
				// without changes does not trigger a reload.
				if (form.LastAction != FormStandardAction.Undefined || form.OpenFormLastAction != FormStandardAction.Undefined)
				{
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// All collected ids go to the API in one call. A failure is shown but does not stop the
		/// method: controls, rights and the grid are still reset, so the grid then shows whatever
		/// the server holds. base.AfterSave runs last.
		/// </summary>
		protected override void AfterSave()
		{
			if (this._deletedPurchaseRequestsIds?.Any() == true)
			{
				try
				{
					this._stockContext.StockMgrApiCaller.DeletePurchaseRequestByIds(this._deletedPurchaseRequestsIds);
				}
				catch (Exception ex)
				{
					ElnoRa.MessageBox.Show(ex);
				}
			}

			this.EnableAllControls();
			this.SetPurchaseRequestsFunction();
			this.Refresh();

			base.AfterSave();
		}

		/// <summary>
		/// Save and cancel are switched off first because EnableAllControls takes its enabled state
		/// from tsBtnSave.Enabled. The reload then replaces the grid with server data, so rows
		/// removed locally by a delete come back.
		/// </summary>
		protected override void Cancel()
		{
			this.Enable_BtnSave(false);
			this.Enable_BtnCancel(false);

			this.EnableAllControls();
			this.SetPurchaseRequestsFunction();
			this.Refresh();

			base.Cancel();
		}

		#endregion Events Management

		#region Action

		/// <summary>
		/// Ignored while a save is pending, so a reload cannot throw away deletions that are
		/// waiting to be saved.
		/// </summary>
		private void FormStockPurchaseRequestsManager_RefreshButtonClick(object sender, EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false)
				this.Refresh();
		}

		/// <summary>
		/// Status changes are allowed only on the purchase-request tab and only with nothing
		/// pending.
		/// </summary>
		private void BtnChangeStatus_Click(object sender, EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false && this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelPurchaseRequests)
				this.ChangeStatusOfSelectedPurchaseRequest();
		}

		/// <summary>
		/// Duplication has the same guard as status changes; DuplicateSelectedPurchaseRequest also
		/// requires exactly one selected row.
		/// </summary>
		private void BtnDuplicate_Click(object sender, EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false && this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelPurchaseRequests)
				this.DuplicateSelectedPurchaseRequest();
		}

		private void btnTest_Click(object sender, EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false)
				this.ShowTestForm();
		}

		/// <summary>
		/// Passes the current user's companies, turned into view models, to a modal Form1 dialog.
		/// </summary>
		private void ShowTestForm()
		{
			var frm = new Form1(
				CompanyViewModelList.ToViewModelObjectList(this.BaseInfoApiCaller.GetCompaniesList(CurrentUser.ID), false),
				null);
			frm.ShowDialog();
		}

		#region Filtering

		#region Sélecteurs

		/// <summary>
		/// Rebuilds the tab and filter layout for the new filter mode; Refresh on the tab strip
		/// only repaints it.
		/// </summary>
		private void StockPurchaseRequestsSelector_ValueChanged(object sender, EventArgs e)
		{
			this.InitStockPurchaseRequestsSelector(this._purchaseRequestFilter);
			this.Form.spTabStrip1.Refresh();
		}

		/// <summary>
		/// Changing the status filter switches to the purchase-request tab and reloads it, which
		/// also resets the selected-element label.
		/// </summary>
		private void StockPurchaseRequestsStatusSelector_ValueChanged(object sender, EventArgs e)
		{
			this.RefreshPurchaseRequestsSelectorStateString();
			this.Form.btnLevelPurchaseRequests.Refresh();
		}

		/// <summary>
		/// The project-state filter only affects the project list, so only the filter grid is
		/// reloaded.
		/// </summary>
		private void ProjectMgrState_ValueChanged(object sender, EventArgs e)
		{
			this.RefreshFilter();
		}

		private void StockPurchaseRequestsProductionChangeSelector_ValueChanged(object sender, EventArgs e)
		{
			this.RefreshPurchaseRequestsSelectorStateString();
			this.Form.btnLevelPurchaseRequests.Refresh();
		}

		/// <summary>
		/// The project-state selector is enabled only in Project mode. Contract and Project share
		/// one path: show the filter tab with the selector's icon and text, rebuild the filter
		/// columns for that mode, load the list and return early. That return skips the
		/// state-string reset and Refresh below. All (default) hides the filter tab and clears
		/// selectedProject so the query is not narrowed, then falls through to reload the
		/// purchase-request tab.
		/// </summary>
		private void InitStockPurchaseRequestsSelector(PurchaseRequestFilter purchaseRequestFilter)
		{
			this.Form.projectMgrStateFilterSelector.Enabled = purchaseRequestFilter == PurchaseRequestFilter.Project;

			switch (purchaseRequestFilter)
			{
				case PurchaseRequestFilter.Contract:
				case PurchaseRequestFilter.Project:
					this.Form.btnLevelFilter.SelectedElement = string.Empty;
					this.Form.btnLevelFilter.Visible = true;
					this.Form.btnLevelFilter.Icon = this.Form.stockPurchaseRequestsSelector.GetCurrentIcon();
					this.Form.btnLevelFilter.LevelText = this._purchaseRequestFilter.GetDescription();
					this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelFilter;
					// Columns are rebuilt for the mode before loading, so the grid layout matches
					// contract or project rows.
					BuildStockColumns.PurchaseRequestsFilter(this.Form.dgvFilter, purchaseRequestFilter, this.drawingStatusCollection);
					this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelFilter;

					if (this.Form.tsFilter.SelectedTab != this.Form.tiFilter)
					{
						this.Form.tsFilter.SelectedTab = this.Form.tiFilter;
					}

					this.RefreshFilter();
					return;

				default:
					this.Form.btnLevelFilter.Visible = false;

					this.selectedProject = null;

					if (this.Form.spTabStrip1.SelectedTab != this.Form.btnLevelPurchaseRequests)
					{
						this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelPurchaseRequests;
					}
					break;
			}

			this.SetStateString(string.Empty);
			this.Refresh();
		}

		#endregion Sélecteurs

		#region Filtrage des Projets et Contrats

		/// <summary>
		/// LoadDataAuto raises BeginLoadDataAuto, LoadingDataAuto (where the data source is built)
		/// and LoadDataAutoCompleted, each handled in the DgvFilter region.
		/// </summary>
		private void RefreshFilter()
		{
			this.Form.dgvFilter.LoadDataAuto();
		}

		private void RefreshPurchaseRequests()
		{
			this.Form.dgvPurchaseRequests.LoadDataAuto();
		}

		/// <summary>
		/// Clears the purchase-request tab's selected-element label, selects that tab and reloads
		/// the purchase-request grid.
		/// </summary>
		private void RefreshPurchaseRequestsSelectorStateString()
		{
			this.Form.btnLevelPurchaseRequests.SelectedElement = string.Empty;
			this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelPurchaseRequests;
			this.RefreshPurchaseRequests();
		}

		/// <summary>
		/// A running load on either grid counts as loading. EnableAllControls keeps controls
		/// disabled while it is true, and BsFilter_CurrentItemChanged ignores row changes during
		/// that time.
		/// </summary>
		private bool IsFilterLoading()
		{
			return this.Form.dgvFilter.EnableWaitAnim || this.Form.dgvPurchaseRequests.EnableWaitAnim;
		}

		#endregion Filtrage des Projets et Contrats

		#endregion Filtering

		/// <summary>
		/// Each tab switch reloads the grid of the newly selected tab through Refresh.
		/// </summary>
		private void SpTabStrip1_SelectedTabChanged(object sender, ElnoRa.Data.SelectedTabChangedEventArgs e)
		{
			this.Refresh();
		}

		#region DgvPurchaseRequests

		private void DgvPurchaseRequests_ClickBtnNew(object sender, EventArgs e)
		{
			OpenModalDialogPurchaseRequest();
		}

		/// <summary>
		/// If changes are pending, the user is pushed to save first, and the dialog opens only if
		/// nothing is pending afterwards. SuspendBindingNormeLinBase stays set for the dialog's
		/// lifetime and is reset in finally even if the dialog throws. The create dialog gets full
		/// rights whatever CurrentFunction says, plus the filter-tab selection, which is null under
		/// All.
		/// </summary>
		private void OpenModalDialogPurchaseRequest()
		{
			try
			{
				if (this.Form.tsBtnCancel.Enabled)
					this.ForceUserToSave();

				if (this.Form.tsBtnCancel.Enabled == false)
				{
					this.SuspendBindingNormeLinBase = true;

					var purchaseRequestContext = new StockPurchaseRequestContext(this._stockContext);

					using (FormStockPurchaseRequestManager form = new FormStockPurchaseRequestManager(this.selectedProject, purchaseRequestContext))
					{
						form.SetDroits(new Function { bCreation = true, bModification = true, bDelete = true });

						form.CreationMode = true;
						form.DisableBtnNextDbInput = false;

						form.Load();
						this.OpenModalManagedForm(form, false);
					}
				}
			}
			finally
			{
				this.SuspendBindingNormeLinBase = false;
			}
		}

		private void DgvPurchaseRequests_BeforeDelete(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A new set is started whenever no save is pending, so ids from an earlier save or
			// cancel are dropped. While a save is pending, further deletions add to the existing
			// set.
			if (this.Form.tsBtnSave.Enabled == false || this._deletedPurchaseRequestsIds == null)
				this._deletedPurchaseRequestsIds = new HashSet<int>();

			string caption = Traduction.TradWord(CstMgrWords.STRING_ERROR);

			var deletableDgvRow = new HashSet<int>();

			// First pass: a single Cleared row among the selection cancels the whole delete, and
			// only that first row is reported. The other rows' ids are collected. Example:
			// selecting one Pending and one Cleared request stages nothing.
			foreach (DataGridViewRow row in this.Form.dgvPurchaseRequests.SelectedRow)
			{
				if (row.DataBoundItem is PurchaseRequestViewModel viewModel)
				{
					if (viewModel.Status == PurchaseRequestStatusValue.Cleared)
					{
						string statusText = string.Format(
							Traduction.TradWord(CstMgrWords.STRING_ERR),
							viewModel.Status.GetTrad());

						ElnoRa.MessageBox.Show(viewModel.Number + " : " + statusText, caption, SP_Message_Image.Error, MessageBoxButtons.OK);

						e.Cancel = true;
						break;
					}
					else
					{
						deletableDgvRow.Add(viewModel.Id);
					}
				}
			}

			if (e.Cancel == false)
			{
				if (deletableDgvRow.Any())
				{
					// Second pass asks the API which requests have imported details. Any such
					// request cancels the whole delete, while ids missing from the response do not
					// block it.
					var response = this._stockContext.StockMgrApiCaller.GetPurchaseRequestByIds(deletableDgvRow, PurchaseRequestExpandMode.HasImportedDetails, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.None, ProductExpandMode.None);

					foreach (DataGridViewRow row in this.Form.dgvPurchaseRequests.SelectedRow)
					{
						if (row.DataBoundItem is PurchaseRequestViewModel viewModel)
						{
							if (response.FirstOrDefault(x => x.Id == viewModel.Id) is IPurchaseRequestDto purchaseRequest)
							{
								if (purchaseRequest.HasImportedDetails)
								{
									string statusText = Traduction.TradWord(CstMgrWords.STR_10071);

									ElnoRa.MessageBox.Show(
										viewModel.Number + " : " + statusText,
										caption,
										SP_Message_Image.Error,
										MessageBoxButtons.OK);

									e.Cancel = true;
									break;
								}
							}
						}
					}

					// Both checks passed: the ids are collected and save/cancel are enabled.
					// Selectors are locked and creation is switched off through
					// SetPurchaseRequestsFunction(false) until the deletion is saved or cancelled.
					if (e.Cancel == false)
					{
						foreach (var value in deletableDgvRow)
						{
							this._deletedPurchaseRequestsIds.Add(value);
						}

						this.Enable_BtnSave(true);
						this.Enable_BtnCancel(true);

						this.EnableSelectors(false);
						this.EnableAllControls();

						this.SetPurchaseRequestsFunction(false);
					}
				}
			}
		}

		private void DgvPurchaseRequests_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			this.OpenSelectedPurchaseRequest();
		}

		/// <summary>
		/// Only the visible tab is reloaded; the other tab loads when it is selected, through
		/// SpTabStrip1_SelectedTabChanged.
		/// </summary>
		private void Refresh()
		{
			if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelFilter)
				this.RefreshFilter();
			else if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelPurchaseRequests)
				this.RefreshPurchaseRequests();
		}

		/// <summary>
		/// Picks a label word for the current filter mode and formats STR_13050 with the row count
		/// of the visible tab. Example: 12 rows on the filter tab in Project mode gives
		/// Format(STR_13050, 12, TradWord(STR_13070)).
		/// </summary>
		private void RefreshStateString()
		{
			string label = CstMgrWords.STR_12450;

			switch (this._purchaseRequestFilter)
			{
				case PurchaseRequestFilter.All:
					label = CstMgrWords.STR_13130;
					break;
				case PurchaseRequestFilter.Contract:
					label = CstMgrWords.STR_12450;
					break;
				case PurchaseRequestFilter.Project:
					label = CstMgrWords.STR_13070;
					break;
				default:
					break;
			}

			string str;
			if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelFilter)
			{
				str = string.Format(CstMgrWords.STR_13050, this.Form.bsFilter.Count, Traduction.TradWord(label));
			}
			else
			{
				str = string.Format(CstMgrWords.STR_13050, this.Form.bsPurchaseRequests.Count, Traduction.TradWord(label));
			}

			this.SetStateString(str);
		}

		/// <summary>
		/// Pending changes must be saved first; if they remain pending, no report is opened. The
		/// report context is limited to the ids of the selected rows, and the direct cast requires
		/// every selected row to be bound to a PurchaseRequestViewModel.
		/// </summary>
		private void ReportButton_Click(object sender, EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled)
				this.ForceUserToSave();

			if (this.Form.tsBtnSave.Enabled == false)
			{
				Function function = new Function();
				Jalvavel.Edition.ReportContext reportContext = default;

				function.TypeFunction = typeof(FormReportManager);
				reportContext = new ReportContext();
				reportContext.ReportModule = ReportModule.Stock;
				reportContext.FilterDataType = FilterDataType.StockPurchaseRequest;
				reportContext.UserId = CurrentUser.ID;

				var ids = this.Form.dgvPurchaseRequests.SelectedRow.OfType<DataGridViewRow>().Select(dgvr => ((PurchaseRequestViewModel)dgvr.DataBoundItem).Id).ToArray();

				reportContext.AddIdListCriteria(FilterDataType.StockPurchaseRequest, true, ids);
				function.Parameter = new object[] { reportContext };
				function.bModification = true;

				this.SendRibbonDroitManager(function);
			}
		}

		/// <summary>
		/// When the context carries rights, they decide both menu items. Without them, status
		/// change needs no pending save and copy needs exactly one selected row.
		/// </summary>
		private void ContextMenuBar_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (this._stockContext.CurrentFunction != null)
			{
				this.Form.btnChangeStatus.Enabled = this._stockContext.CurrentFunction.bModification;
				this.Form.btnCopy.Enabled = this._stockContext.CurrentFunction.bCreation;
			}
			else
			{
				this.Form.btnChangeStatus.Enabled = this.Form.tsBtnSave.Enabled == false;
				this.Form.btnCopy.Enabled = this.Form.dgvPurchaseRequests.SelectedRow.Count == 1;
			}
		}

		/// <summary>
		/// The new unit is stored per form name and read back into the context, then the columns
		/// are rebuilt so they use it.
		/// </summary>
		private void BtnSetUnit_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SelectedUnit")
			{
				StockContext.SetDisplayUnit(this.Form.Name, this.Form.btnSetUnit.SelectedUnit);
				this._stockContext.DisplayUnit = StockContext.GetDisplayUnit(this.Form.Name, false);
				this.SetUnit();
			}
		}

		/// <summary>
		/// Also runs after every purchase-request load, so the columns are rebuilt each time that
		/// grid reloads.
		/// </summary>
		private void SetUnit()
		{
			this.Form.dgvPurchaseRequests.Columns.Clear();
			this.InitColumns();
		}

		private void InitColumns()
		{
			BuildStockColumns.PurchaseRequests(this.Form.dgvPurchaseRequests, this._stockContext.StockLevelManagement, false);
		}

		#endregion DgvPurchaseRequests

		#region DgvFilter

		/// <summary>
		/// Re-checks control state at load start; IsFilterLoading and the save button decide
		/// whether controls stay enabled.
		/// </summary>
		private void DgvFilter_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			this.EnableAllControls();
		}

		private void DgvFilter_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			// Null for the All mode or after an API error, leaving the filter grid without data.
			e.DataSource = this.CreateDataSourceFilter();
		}

		private void DgvFilter_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			if (e.Error != null)
				ElnoRa.Data.MessageBox.Show(e.Error);

			// Resetting the current item makes bound consumers re-read the current filter row
			// after a reload.
			if (this.Form.bsFilter.DataSource != null)
			{
				this.Form.bsFilter.ResetCurrentItem();
			}

			this.EnableAllControls();

			this.RefreshStateString();
		}

		#endregion DgvFilter

		#region DgvPurchaseRequests

		private void DgvPurchaseRequests_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			this.EnableAllControls();
		}

		private void DgvPurchaseRequests_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			e.DataSource = this.CreateDataSourcePurchaseRequests();
		}

		/// <summary>
		/// After each load the columns are rebuilt, controls re-enabled, the row count shown and
		/// creation/delete rights recomputed from the current status filter.
		/// </summary>
		private void DgvPurchaseRequests_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			if (e.Error != null)
				ElnoRa.Data.MessageBox.Show(e.Error);

			this.SetUnit();
			this.EnableAllControls();
			this.RefreshStateString();
			this.SetPurchaseRequestsFunction();
		}

		#endregion DgvPurchaseRequests

		#region BsFilter

		private void BsFilter_CurrentItemChanged(object sender, EventArgs e)
		{
			// While a grid is loading, only the label is cleared and selectedProject keeps its
			// value. Otherwise a row with Id other than -1 becomes the selection; anything else
			// clears it. The purchase-request grid is not reloaded here; that happens when its tab
			// is selected.
			if (this.IsFilterLoading() == false)
			{
				if (this.Form.bsFilter.Current is IViewModelObjectBase viewModel &&
					viewModel.Id != -1)
				{
					this.Form.btnLevelFilter.SelectedElement = viewModel.DisplayName;

					this.projectStatus = new List<string> { viewModel.DisplayName };
					this.selectedProject = viewModel;
				}
				else
				{
					this.selectedProject = null;
					this.Form.btnLevelFilter.SelectedElement = String.Empty;
				}
			}
			else
			{
				this.Form.btnLevelFilter.SelectedElement = String.Empty;
			}

			this.Form.btnLevelPurchaseRequests.SelectedElement = String.Empty;
			this.EnableSelectors(true);
			this.RefreshStateString();
		}

		private void BsPurchaseRequests_CurrentChanged(object sender, EventArgs e)
		{
		}

		private void OpenSelectedPurchaseRequest()
		{
			// A row opens only when one is current, no save is pending and the grid is not in
			// inline-edit mode.
			if (this.Form.dgvPurchaseRequests.CurrentRow != null && this.Form.tsBtnSave.Enabled == false)
			{
				if (this.Form.dgvPurchaseRequests.EditGrid == false)
				{
					OpenTimeDialogPurchaseRequest();
				}
			}
		}

		/// <summary>
		/// Follows the pattern of OpenModalDialogPurchaseRequest, but passes the current row's
		/// model object and opens in edit mode. Rights come from CurrentFunction when present;
		/// otherwise they are left to the dialog.
		/// </summary>
		private void OpenTimeDialogPurchaseRequest()
		{
			try
			{
				if (this.Form.tsBtnCancel.Enabled)
					this.ForceUserToSave();

				if (this.Form.tsBtnCancel.Enabled == false)
				{
					this.SuspendBindingNormeLinBase = true;

					var purchaseRequestContext = new StockPurchaseRequestContext(this._stockContext);
					purchaseRequestContext.PurchaseRequest = (this.Form.bsPurchaseRequests.Current as PurchaseRequestViewModel).ModelObject;

					using (FormStockPurchaseRequestManager form = new FormStockPurchaseRequestManager(this.selectedProject, purchaseRequestContext))
					{
						if (this._stockContext.CurrentFunction != null)
							form.SetDroits(this._stockContext.CurrentFunction);

						form.CreationMode = false;
						form.DisableBtnNextDbInput = true;

						form.Load();
						this.OpenModalManagedForm(form, false);
					}
				}
			}
			finally
			{
				this.SuspendBindingNormeLinBase = false;
			}
		}

		/// <summary>
		/// Cleared requests are skipped. If any remaining one is Pending, the offered statuses come
		/// from GetForPurchaseRequest(Pending); otherwise they come from the enum's default value.
		/// Example: selecting one Pending, one other non-Cleared and one Cleared request changes
		/// the first two, using the Pending status list.
		/// </summary>
		private void ChangeStatusOfSelectedPurchaseRequest()
		{
			if (this.Form.dgvPurchaseRequests.SelectedRow.Count > 0)
			{
				PurchaseRequestStatusValue selectedStatus = default;
				HashSet<int> idsToChange = new HashSet<int>();

				foreach (DataGridViewRow row in this.Form.dgvPurchaseRequests.SelectedRow)
				{
					if (row.DataBoundItem is PurchaseRequestViewModel viewModel)
					{
						if (viewModel.Status != PurchaseRequestStatusValue.Cleared)
						{
							if (viewModel.Status == PurchaseRequestStatusValue.Pending)
							{
								selectedStatus = PurchaseRequestStatusValue.Pending;
							}

							idsToChange.Add(viewModel.Id);
						}
					}
				}

				if (idsToChange.Any())
				{
					PurchaseRequestStatusCollection purchaseRequestStatuses = PurchaseRequestStatusCollection.GetForPurchaseRequest(selectedStatus);
					var comboItems = new TradComboList<TradComboListItem>();
					foreach (PurchaseRequestStatus status in purchaseRequestStatuses)
						comboItems.Add(status);

					var statusContext = new StockChangeStatusContext(this._stockContext, comboItems)
					{
						ShowEmployee = true,
						ShowDateTime = true,
					};

					using (var statusForm = new FormStockChangeStatusDialogManager(statusContext))
					{
						statusForm.Load();

						if (statusForm.ShowDialog() == DialogResult.OK)
						{
							string caption = Traduction.TradWord(CstMgrWords.STRING_CONFIRMATION);
							string question = string.Format(
								Traduction.TradWord(CstMgrWords.STRING_CHANGE_STATUS_CONFIRMATION),
								statusContext.SelectedStatut.TradText);

							if (ElnoRa.MessageBox.Show(question, caption, SP_Message_Image.question, MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								var newStatus = statusContext.SelectedStatut.Value.ToEnumType<PurchaseRequestStatusValue>();

								try
								{
									// All collected ids are updated in one call, stamped with the
									// chosen date or the current time. The grid is reloaded even
									// if the call fails.
									this._stockContext.StockMgrApiCaller.UpdatePurchaseRequestStatus(
										idsToChange,
										newStatus,
										statusContext.SelectedDateTime ?? DateTime.Now,
										statusContext.SelectedEmployeeId);
								}
								catch (Exception ex)
								{
									ElnoRa.MessageBox.Show(ex);
								}

								this.Refresh();
							}
						}
					}
				}
			}
		}

		private void DuplicateSelectedPurchaseRequest()
		{
			// Only a single selected purchase-request row can be duplicated.
			if (this.Form.dgvPurchaseRequests.SelectedRow.Count == 1 &&
				this.Form.dgvPurchaseRequests.SelectedRow[0].DataBoundItem is PurchaseRequestViewModel purchaseRequestViewModel)
			{
				string newNumber = null;

				// Without an auto-numbering pattern, the user must supply the new number, and
				// cancelling the dialog aborts. With a pattern, null is sent as the number.
				if (this._stockContext.HasStockPurchaseRequestAutoNumPattern == false)
				{
					using (var purchaseRequestDialog = new FormStockCopyPurchaseRequestDialogManager())
					{
						purchaseRequestDialog.Load();
						if (purchaseRequestDialog.ShowDialog() == DialogResult.OK)
							newNumber = purchaseRequestDialog.NewNumber;
						else
							return;
					}
				}

				try
				{
					this._stockContext.StockMgrApiCaller.DuplicatePurchaseRequest(
						purchaseRequestViewModel.Id,
						newNumber,
						this._stockContext.DefaultEmployee?.Id);
				}
				catch (Exception ex)
				{
					ElnoRa.MessageBox.Show(ex);
				}

				this.Refresh();
			}
		}

		#endregion BsFilter

		#endregion Action

		/// <summary>
		/// Returns null for null, empty or non-numeric text, for example "3" gives 3 and "" gives
		/// null.
		/// </summary>
		private static int? TryParseStaticAsInt32(string s)
		{
			if (int.TryParse(s, out int value))
				return value;
			return null;
		}

		/// <summary>
		/// Each stored value is applied only if it parses and is a defined enum member; otherwise
		/// the selector keeps its current value. Status filters are stored as comma-separated
		/// integers, and empty entries are removed by the split, so "1,,2" yields "1" and "2".
		/// Entries that do not map to a defined PurchaseRequestStatusFilter are dropped.
		/// </summary>
		private void LoadLastFilter()
		{
			if (TryParseStaticAsInt32(ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(PURCHASE_REQUEST_FILTER_KEY, true)) is int purchaseRequestFilterInt32)
			{
				if (Enum.IsDefined(typeof(PurchaseRequestFilter), purchaseRequestFilterInt32))
				{
					this.Form.stockPurchaseRequestsSelector.Value = (PurchaseRequestFilter)purchaseRequestFilterInt32;
				}
			}

			var lastPurchaseRequestStatusFilterStringAsInt32Array =
							ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(PURCHASE_REQUEST_STATUS_FILTER_KEY, true).
								Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).
								Select(value => value.ToInt32(Int32.MinValue)).
								Where(value => Enum.IsDefined(typeof(PurchaseRequestStatusFilter), value));
			var lastPurchaseRequestStatusFilterArray = lastPurchaseRequestStatusFilterStringAsInt32Array.Select(value => ((PurchaseRequestStatusFilter)value)).ToArray();

			this.Form.stockPurchaseRequestsStatusSelector.SetSelectedValues(lastPurchaseRequestStatusFilterArray);

			if (TryParseStaticAsInt32(ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(PURCHASE_REQUEST_PRODUCTION_CHANGE, true)) is int purchaseRequestProductionChangeFilterInt32)
			{
				if (Enum.IsDefined(typeof(PurchaseRequestProductionChangeFilter), purchaseRequestProductionChangeFilterInt32))
				{
					this.Form.stockPurchaseRequestsProductionChangeSelector.Value = (PurchaseRequestProductionChangeFilter)purchaseRequestProductionChangeFilterInt32;
				}
			}
		}

		/// <summary>
		/// Writes all keys inside one mass update and then saves the settings file. Enums are
		/// stored as integers and the status set as a comma-joined list, the format LoadLastFilter
		/// parses. The project-state choice is saved only under DrawingStatus, matching where the
		/// constructor restores it.
		/// </summary>
		private void SaveLastFilter()
		{
			ValvoNia.Base.Configuration.SpConfiguration.BeginMassUpdate(true);

			ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(PURCHASE_REQUEST_FILTER_KEY, ((int)this.Form.stockPurchaseRequestsSelector.Value).ToString(), true);
			ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(PURCHASE_REQUEST_STATUS_FILTER_KEY, string.Join(",",
				 this.Form.stockPurchaseRequestsStatusSelector.GetSelectedValues().Select(value => ((int)value).ToString())),
				 true);
			ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(PURCHASE_REQUEST_PRODUCTION_CHANGE, ((int)this.Form.stockPurchaseRequestsProductionChangeSelector.Value).ToString(), true);

			if (Param.DrawingStatus == true)
				this.Form.projectMgrStateFilterSelector.SaveLastSelectionUser(this.Form.Name + this.Form.projectMgrStateFilterSelector.SPPluginDataKeyIdentifier, false);

			ValvoNia.Base.Configuration.SpConfiguration.EndMassUpdate();

			ValvoNia.Base.Configuration.LocalSettingsHelper.SaveFile();
		}

		/// <summary>
		/// Creation starts from the base rights and is allowed only when the status filter includes
		/// None or Pending. Delete is forced on. Explicit arguments then override both, and
		/// CurrentFunction can only remove rights. Example: base creation true, filter {Pending},
		/// creationEnabled false gives false. With filter {Cleared} alone, creation stays off
		/// unless an argument turns it on and CurrentFunction allows it.
		/// </summary>
		private void SetPurchaseRequestsFunction(bool? creationEnabled = null, bool? deleteEnabled = null)
		{
			var purchaseRequestStatusFilterMultiSelectValue = this.Form.stockPurchaseRequestsStatusSelector.GetSelectedValues();
			var purchaseRequestsFunction = BuildStockColumns.GetPurchaseRequestsFunction();

			purchaseRequestsFunction.bCreation = purchaseRequestsFunction.bCreation &
					(purchaseRequestStatusFilterMultiSelectValue.Contains(PurchaseRequestStatusFilter.None) ||
					purchaseRequestStatusFilterMultiSelectValue.Contains(PurchaseRequestStatusFilter.Pending));

			purchaseRequestsFunction.bDelete = true;

			if (creationEnabled.HasValue)
				purchaseRequestsFunction.bCreation = creationEnabled.Value;

			if (deleteEnabled.HasValue)
				purchaseRequestsFunction.bDelete = deleteEnabled.Value;

			if (this._stockContext.CurrentFunction != null)
			{
				purchaseRequestsFunction.bCreation &= this._stockContext.CurrentFunction.bCreation;
				purchaseRequestsFunction.bModification &= this._stockContext.CurrentFunction.bModification;
				purchaseRequestsFunction.bDelete &= this._stockContext.CurrentFunction.bDelete;
			}

			this.Form.dgvPurchaseRequests.Function = purchaseRequestsFunction;
		}

		#region Refresh Methods

		#region Filter

		/// <summary>
		/// Returns null under All, since no filter list applies.
		/// </summary>
		private ISortableBindingList CreateDataSourceFilter()
		{
			ISortableBindingList enumerable = null;

			switch (this._purchaseRequestFilter)
			{
				case PurchaseRequestFilter.Contract:
					enumerable = this.RetrieveContractsFilter();
					break;

				case PurchaseRequestFilter.Project:
					enumerable = this.RetrieveProjectsFilter();
					break;

				default:
					break;
			}

			return enumerable;
		}

		private ISortableBindingList RetrieveContractsFilter()
		{
			try
			{
				var contractAsDtos = this._stockContext.StockMgrApiCaller.GetContractsList(this._selectedProjectId);
				return ContractViewModelList.ToViewModelObjectList(contractAsDtos, false);
			}
			catch (Exception e)
			{
				ElnoRa.MessageBox.Show(e);
			}

			return null;
		}

		/// <summary>
		/// The drawing-status filter comes from the selector only when it is visible; otherwise
		/// None is sent. A 404 from the API is treated as no projects and shown to no one; other
		/// errors are displayed. Both cases return null.
		/// </summary>
		private ISortableBindingList RetrieveProjectsFilter()
		{
			try
			{
				var drawingStatus = ProjectStatusFilter.None;
				if (this.Form.projectMgrStateFilterSelector.Visible)
					drawingStatus = this.Form.projectMgrStateFilterSelector.GetSelectedValues().ToProjectStatusFilter();
				else
					drawingStatus = ProjectStatusFilter.None;

				var projectAsDtos = this._stockContext.StockMgrApiCaller.GetProjectsList(this._selectedProjectId, drawingStatus);
				return ProjectViewModelList.ToViewModelObjectList(projectAsDtos, false);
			}
			catch (ApiException ex)
			{
				if (ex.StatusCode != HttpStatusCode.NotFound)
					ElnoRa.MessageBox.Show(ex);
			}
			catch (Exception e)
			{
				ElnoRa.MessageBox.Show(e);
			}

			return null;
		}

		#endregion Filter

		#region PurchaseRequests

		/// <summary>
		/// The filter-tab selection supplies the contract id in Contract mode or the project id in
		/// Project mode; otherwise both stay -1. A 404 is not shown. The result is never null: an
		/// empty list is returned after a failure, so the grid and the Count binding always get a
		/// list.
		/// </summary>
		private ISortableBindingList CreateDataSourcePurchaseRequests()
		{
			PurchaseRequestViewModelList purchaseRequests = null;

			try
			{
				int contractId = -1;
				int projectId = -1;

				if (this.selectedProject != null)
				{
					if (this._purchaseRequestFilter == PurchaseRequestFilter.Project)
						projectId = this.selectedProject.Id;
					else if (this._purchaseRequestFilter == PurchaseRequestFilter.Contract)
						contractId = this.selectedProject.Id;
				}

				var type = this.Form.stockPurchaseRequestsProductionChangeSelector.Value;
				var purchaseRequestAsDtos = this._stockContext.StockMgrApiCaller.GetPurchaseRequestsList(
					this._selectedProjectId,
					contractId,
					projectId,
					-1,
					this.Form.stockPurchaseRequestsStatusSelector.GetCombinedValue(),
					type,
					PurchaseRequestExpandMode.AllExceptDetails);

				purchaseRequests = PurchaseRequestViewModelList.ToViewModelObjectList(purchaseRequestAsDtos, false);
			}
			catch (ApiException ex)
			{
				if (ex.StatusCode != HttpStatusCode.NotFound)
					ElnoRa.MessageBox.Show(ex);
			}
			catch (Exception e)
			{
				ElnoRa.MessageBox.Show(e);
			}

			return purchaseRequests ?? new PurchaseRequestViewModelList(false);
		}

		#endregion PurchaseRequests

		/// <summary>
		/// Controls are enabled only when neither grid is loading and no save is pending. The
		/// result is applied through Form.InvokeMethod.
		/// </summary>
		private void EnableAllControls()
		{
			bool enabled = this.IsFilterLoading() == false && this.Form.tsBtnSave.Enabled == false;

			this.Form.InvokeMethod(() => this.EnableAllControls(enabled));
		}

		private void EnableAllControls(bool enabled)
		{
			this.Form.spTabStrip1.Enabled = enabled;

			this.RibbonToolPanel.TabEnabled = enabled;

			this.Form.stockPurchaseRequestsSelector.Enabled = enabled;

			this.EnableSelectors(enabled);
		}

		/// <summary>
		/// Status and production-change selectors are usable only on the purchase-request tab,
		/// because they filter only that grid.
		/// </summary>
		private void EnableSelectors(bool enabled = true)
		{
			this.Form.stockPurchaseRequestsStatusSelector.Enabled = enabled && this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelPurchaseRequests;
			this.Form.stockPurchaseRequestsProductionChangeSelector.Enabled = enabled && this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelPurchaseRequests;
			this.Form.stockPurchaseRequestsSelector.Enabled = enabled;
		}

		#endregion Refresh Methods

		#endregion Methods
	}
}
