/*
 * Drives a stock-tracking screen that drills down through up to three levels chosen on a tab
 * strip: an optional project or contract filter list, a list of castings, then the items of one
 * casting. Picking a filter row sets selectedElement, whose ID feeds the casting and item queries,
 * and picking a casting sets currentCasting, which feeds the item query. Each grid loads through a
 * begin, loading and completed event sequence, where the loading handler supplies the data source
 * and the completed handler caches it and refreshes state text. After a filter list loads, the
 * late-loading manager fetches per-row counts and the grid is then repainted. Open must run before
 * any load so that companyId holds the parsed key, and the stock-kind and tracking-filter
 * selectors decide which factories and column layouts are used.
 */
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using ValvoNia.UI;
using NormeLin.Base.Project;
using NormeLin.Plm.Analysis.Casting;
using NormeLin.Plm.Analysis.CastingItems;
using NormeLin.Plm.Analysis.ContractFilter;
using NormeLin.Plm.Analysis.ProjectFilter;
using NormeLin.Plm.Analysis.ProjectPartAnalysis;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms.Data;
using ZalneBex;
using Jalvavel.Processes.Plm.Analysis;
using Jalvavel.Processes.Plm.Stock;
using ElnoRa.Data.Alridex.Analysis;
using ElnoRa.Data.Alridex.ProjectManager;
using ElnoRa.Stock;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Plm.Analysis.Workstations;
using Jalvavel.Forms.Plm.Feedback;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using ElnoRa.Data;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Analysis
{
	/// <summary>
	///   Gestionnaire de formulaire.
	/// </summary>
	public sealed partial class FormStockTrackingManager : Jalvavel.Forms.Data.FormStandardManager<FormStockTracking>
	{
		private ValvoNia.Base.Tools.UnitConverter unitConverter;
		/// <summary>
		/// Tables cached from the last completed load of each grid; the `as` cast leaves the field
		/// null when the completed source is not of the expected type.
		/// </summary>
		private NormeLin.Plm.Analysis.ProjectFilter.ProjectFilter_Table projectFilterTable;
		private NormeLin.Plm.Analysis.ContractFilter.ContractFilter_Table contractFilterTable;
		private NormeLin.Plm.Analysis.Casting.Casting_Table castingTable;
		/// <summary>
		/// Fetched lazily by OpenNextProcessWsInfo, set back to null by each LoadCastings so the
		/// next item click fetches it again, and disposed in BeforeClose.
		/// </summary>
		private System.Data.DataTable nextProcessTable;
		private BackGroundWorkerForm backGroundWorkerForm = null;
		/// <summary>
		/// The casting whose items the item grid loads; with no tracking filter a null value leaves
		/// the item grid without a new source.
		/// </summary>
		private NormeLin.Plm.Analysis.Casting.Casting_Row currentCasting;
		private ElnoRa.DockPanel dockPanelTree;
		/// <summary>
		/// Passed to the casting process as the label for unassigned castings; when the current
		/// casting's CST_NAM equals it, the item query receives empty strings for both the name and
		/// CST_SUP.
		/// </summary>
		private string undefinedText = Traduction.TradWord("-- Non affecté --");
		private ElnoRa.Data.Alridex.LateLoadingManager lateLoadingManager;
		/// <summary>
		/// Stays -1 until Open parses the form key.
		/// </summary>
		private int companyId = -1;
		/// <summary>
		/// Set only by a link-cell click in the castings grid and reset to null on every content
		/// click; read by OpenCad and by OnOpenFormLoad.
		/// </summary>
		private NormeLin.Plm.Analysis.Casting.Casting_Row selectedCasting;
		private bool isStockPlm;
		/// <summary>
		/// Name and ID of the project or contract picked at the filter level, with ID -1 once a
		/// filter row is deselected; the ID feeds the casting and item queries and gates grid
		/// editing and the traceability button.
		/// </summary>
		private ValvoNia.Base.Element selectedElement = ValvoNia.Base.Element.Null;
		/// <summary>
		/// Rights of the current user for this manager type; when null,
		/// ActiverDesactiverBoutonsListeEtGrille leaves the castings grid permissions untouched.
		/// </summary>
		private ValvoNia.Base.Function userFunction = CurrentUser.GetFunctionByType(typeof(FormStockTrackingManager));

		/// <summary>
		///   Initialise une nouvelle instance de la classe FormStockTrackingManager.
		/// </summary>
		public FormStockTrackingManager()
		{
			// The item grid reuses the form's context bar, whose popup toggles the history button.
			this.form.dgvItems.SP_ContextMenuBar = this.form.cmbContextGrid;
			this.form.dgvItems.SP_ContextMenuName = this.form.cmBtnBars.Name;

			this.threadLoadingEnabled = true;

			this.form.btnLevelFilter.Visible = false;
			this.form.spTabStrip1.SelectedTab = this.form.btnLevelCasting;
			this.selectedElement = ValvoNia.Base.Element.Null;
			this.form.tsFilter.Visible = false;
			this.DisableBtnDelete = true;
			this.form.btnShowTree.Checked = false;
			this.form.btnShowTree.Visible = false;

			this.unitConverter = new ValvoNia.Base.Tools.UnitConverter();
			this.unitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
			this.unitConverter.SP_Nb_Decimale = 2;
			this.unitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
			this.form.pnlMain.Dock = DockStyle.Fill;

			// Derived before InitProjectColumns, which passes it to the casting column builder;
			// when it is true or StockLinkId is positive, the stock kind is forced to Stock and
			// its selector is hidden.
			this.isStockPlm = ModuleManager.Manager.HaveModule(Features.SuppliesManagement) &&
						CurrentCompany.StockManagement &&
						Param.StockLinkId <= 0;

			this.InitProjectColumns();
			this.form.spTabStrip1.SelectedTab = this.form.btnLevelCasting;

			// Restores the state filter saved under the same key by BeforeClose.
			var studyStatesFilter = this.form.projectMgrStateFilterSelector.GetLastSelectionUser(this.form.Name + "mgrStateFilter");
			// Without drawing status the selector is hidden and set to AllStatus, so the project
			// and contract filter queries are not narrowed by state.
			if (Param.DrawingStatus)
			{
				this.form.projectMgrStateFilterSelector.Visible = true;

				this.form.projectMgrStateFilterSelector.SetSelectedValues(studyStatesFilter);
			}
			else
			{
				this.form.projectMgrStateFilterSelector.Visible = false;
				this.form.projectMgrStateFilterSelector.Value = ValvoNia.Base.Enums.DrawingStatus.AllStatus;
			}

			// Restores the tracking filter saved under the same key by BeforeClose.
			var mStockTrackingFilter = this.form.stockTrackingFilterSelector.GetLastSelectionUser(this.form.Name + "StockTrackingFilter");

			if (Param.StockLinkId > 0 || this.isStockPlm)
			{
				this.form.stockKindFilterSelector.Value = StockKindFilter.Stock;
				this.form.stockKindFilterSelector.Visible = false;
			}

			// A restored Project or Contract filter opens the filter level on the matching
			// sub-tab; any other value hides the filter tab and starts on the castings level.
			if (mStockTrackingFilter == StockTrackingFilter.Project)
			{
				this.form.btnLevelFilter.Visible = true;
				this.form.spTabStrip1.SelectedTab = this.form.btnLevelFilter;
				this.form.tsFilter.SelectedTab = this.form.tiProjectFilter;
			}
			else if (mStockTrackingFilter == StockTrackingFilter.Contract)
			{
				this.form.btnLevelFilter.Visible = true;
				this.form.spTabStrip1.SelectedTab = this.form.btnLevelFilter;
				this.form.tsFilter.SelectedTab = this.form.tiContractFilter;
			}
			else
			{
				this.form.btnLevelFilter.Visible = false;
				this.form.spTabStrip1.SelectedTab = this.form.btnLevelCasting;
			}

			this.form.stockTrackingFilterSelector.Value = mStockTrackingFilter;
			// Icon and text are read back from the selector, so they must follow the assignment of
			// its value above.
			this.form.btnLevelFilter.Icon = this.form.stockTrackingFilterSelector.GetCurrentIcon();
			this.form.btnLevelFilter.LevelText = this.form.stockTrackingFilterSelector.GetCurrentToolTip();

			// HandleEvents and UnhandleEvents dereference this field, so it has to exist before
			// they run.
			this.lateLoadingManager = new ElnoRa.Data.Alridex.LateLoadingManager(
				this.form,
				false);
		}

		protected override void Open(string key)
		{
			// Convert.ToInt32 throws on a non-numeric key and returns 0 for a null key.
			this.companyId = System.Convert.ToInt32(key);
		}

		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();
			this.ReportLoadingProgress(-1, Jalvavel.Forms.Plm.Analysis.Translations.Track);
		}

		protected override void BeforeClose()
		{
			// Any failure during cleanup is swallowed so that base.BeforeClose always runs.
			try
			{
				if (this.nextProcessTable != null)
				{
					this.nextProcessTable.Dispose();
				}

				if (this.lateLoadingManager != null)
				{
					this.lateLoadingManager.Dispose();
				}

				// A tree load still running is cancelled before the form goes away.
				if (this.form.shipExplorer.IsLoading)
				{
					this.form.shipExplorer.CancelLoading();
				}

				// Saves both selections under the keys the constructor reads them from.
				this.form.projectMgrStateFilterSelector.SaveLastSelectionUser(this.form.Name + "mgrStateFilter", false);
				this.form.stockTrackingFilterSelector.SaveLastSelectionUser(this.form.Name + "StockTrackingFilter", false);
			}
			catch
			{
				// ignored
			}

			base.BeforeClose();
		}

		protected override void HandleEvents()
		{
			// Every subscription here has a matching removal in UnhandleEvents; keep both lists in
			// step when adding a handler.
			base.HandleEvents();

			// Each grid raises BeginLoadDataAuto when a load starts, LoadingDataAuto where the
			// handler supplies the data source, and LoadDataAutoCompleted when the source is bound
			// or an error occurred.
			this.form.dgvProjectFilter.BeginLoadDataAuto += this.DgvProjectFilterOnBeginLoadDataAuto;
			this.form.dgvContractFilter.LoadingDataAuto += this.DgvContractFilter_LoadingDataAuto;
			this.form.dgvCastings.LoadingDataAuto += this.DgvCastings_LoadingDataAuto;
			this.form.dgvCastings.CellContentClick += this.DgvCastings_CellContentClick;
			this.form.bsContract.CurrentItemChanged += this.BsContract_CurrentItemChanged;
			this.form.bsCasting.CurrentItemChanged += this.BsCasting_CurrentItemChanged;
			this.form.projectMgrStateFilterSelector.ValueChanged += this.ProjectMgrStateFilterSelectorOnValueChanged;
			this.form.cmBtnBars.PopupOpen += this.CmBtnBarsOnPopupOpen;
			this.form.dgvProjectFilter.LoadingDataAuto += this.DgvProjectFilterOnLoadingDataAuto;
			this.form.dgvProjectFilter.LoadDataAutoCompleted += this.DgvProjectFilterOnLoadDataAutoCompleted;
			this.form.dgvCastings.BeginLoadDataAuto += this.DgvCastingBeginLoadDataAuto;
			this.form.dgvCastings.LoadDataAutoCompleted += this.DgvCastingOnLoadDataAutoCompleted;
			this.form.dgvCastings.CellFormatting += this.DgvCastingOnCellFormatting;
			this.form.dgvItems.BeginLoadDataAuto += this.DgvCastingItems_BeginLoadDataAuto;
			this.form.dgvItems.LoadDataAutoCompleted += this.DgvCastingItemsOnLoadDataAutoCompleted;
			this.form.dgvItems.LoadingDataAuto += this.dgvCastingItems_LoadingDataAuto;
			this.form.dgvItems.CellContentClick += this.DgvCastingItemsOnCellContentClick;
			this.form.bsProject.CurrentItemChanged += BsProject_CurrentItemChanged;
			this.form.btnRefresh.Click += this.btnRefresh_Click;
			this.form.btnLevelFilter.MouseDown += this.BtnLevelFilter_MouseDown;
			this.form.btnLevelCasting.MouseDown += this.BtnLevelCasting_MouseDown;
			this.form.btnGenerateTracabilityFolder.Click += this.BtnGenerateTracabilityFolderOnClick;
			this.form.spTabStrip1.SelectedTabChanged += this.SpTabStrip1OnSelectedTabChanged;
			this.form.spTabStrip1.SelectedTabChanging += this.SpTabStrip1OnSelectedTabChanging;
			this.form.stockTrackingFilterSelector.ValueChanged += this.StockTrackingFilterSelectorOnValueChanged;
			this.form.stockKindFilterSelector.ValueChanged += this.FilterStockTracking_ValueChanged;
			this.form.dgvContractFilter.LoadDataAutoCompleted += this.DgvContractFilter_LoadDataAutoCompleted;
			this.form.dgvContractFilter.BeginLoadDataAuto += this.DgvContractFilter_BeginLoadDataAuto;
			// DataRequired supplies the count views for a loaded filter table, and EndLoad
			// repaints the grid once they arrive.
			this.lateLoadingManager.DataRequired += this.LateLoadingManager_DataRequired;
			this.lateLoadingManager.EndLoad += this.LateLoadingManager_EndLoad;
			this.form.btnHisto.Click += this.BtnHisto_Click;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.form.dgvProjectFilter.BeginLoadDataAuto -= this.DgvProjectFilterOnBeginLoadDataAuto;
			this.form.dgvContractFilter.LoadingDataAuto -= this.DgvContractFilter_LoadingDataAuto;
			this.form.dgvCastings.LoadingDataAuto -= this.DgvCastings_LoadingDataAuto;
			this.form.dgvCastings.CellContentClick -= this.DgvCastings_CellContentClick;
			this.form.bsContract.CurrentItemChanged -= this.BsContract_CurrentItemChanged;
			this.form.bsCasting.CurrentItemChanged -= this.BsCasting_CurrentItemChanged;
			this.form.projectMgrStateFilterSelector.ValueChanged -= this.ProjectMgrStateFilterSelectorOnValueChanged;
			this.form.cmBtnBars.PopupOpen -= this.CmBtnBarsOnPopupOpen;
			this.form.dgvProjectFilter.LoadingDataAuto -= this.DgvProjectFilterOnLoadingDataAuto;
			this.form.dgvProjectFilter.LoadDataAutoCompleted -= this.DgvProjectFilterOnLoadDataAutoCompleted;
			this.form.dgvCastings.BeginLoadDataAuto -= this.DgvCastingBeginLoadDataAuto;
			this.form.dgvCastings.LoadDataAutoCompleted -= this.DgvCastingOnLoadDataAutoCompleted;
			this.form.dgvCastings.CellFormatting -= this.DgvCastingOnCellFormatting;
			this.form.dgvItems.BeginLoadDataAuto -= this.DgvCastingItems_BeginLoadDataAuto;
			this.form.dgvItems.LoadDataAutoCompleted -= this.DgvCastingItemsOnLoadDataAutoCompleted;
			this.form.dgvItems.LoadingDataAuto -= this.dgvCastingItems_LoadingDataAuto;
			this.form.dgvItems.CellContentClick -= this.DgvCastingItemsOnCellContentClick;
			this.form.bsProject.CurrentItemChanged -= BsProject_CurrentItemChanged;
			this.form.btnRefresh.Click -= this.btnRefresh_Click;
			this.form.btnLevelFilter.MouseDown -= this.BtnLevelFilter_MouseDown;
			this.form.btnLevelCasting.MouseDown -= this.BtnLevelCasting_MouseDown;
			this.form.btnGenerateTracabilityFolder.Click -= this.BtnGenerateTracabilityFolderOnClick;
			this.form.spTabStrip1.SelectedTabChanged -= this.SpTabStrip1OnSelectedTabChanged;
			this.form.spTabStrip1.SelectedTabChanging -= this.SpTabStrip1OnSelectedTabChanging;
			this.form.stockTrackingFilterSelector.ValueChanged -= this.StockTrackingFilterSelectorOnValueChanged;
			this.form.stockKindFilterSelector.ValueChanged -= this.FilterStockTracking_ValueChanged;
			this.form.dgvContractFilter.LoadDataAutoCompleted -= this.DgvContractFilter_LoadDataAutoCompleted;
			this.form.dgvContractFilter.BeginLoadDataAuto -= this.DgvContractFilter_BeginLoadDataAuto;
			this.lateLoadingManager.DataRequired -= this.LateLoadingManager_DataRequired;
			this.lateLoadingManager.EndLoad -= this.LateLoadingManager_EndLoad;
			this.form.btnHisto.Click -= this.BtnHisto_Click;
		}

		protected override void FormVisible()
		{
			base.FormVisible();

			// The deferred call locates the tree dock panel and then performs the first load of
			// whichever level is selected.
			this.InvokeMethod(this.AlwaysDisplayDockTab);
			this.ReportLoadingProgress(100, null);
		}

		/// <summary>
		///   When the manager has finished the loading of a form, launched by the Manager.Open(SpForm.Key) method .
		/// </summary>
		protected override void OnOpenFormLoad(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormLoad(formManager, managedForm);

			// A tracking-ID form opened through the manager gets its key set to the trimmed,
			// upper-cased CST_NAM of the casting last clicked, if any.
			if (managedForm.GetType() == typeof(FormTrackingIdManager))
			{
				if (this.selectedCasting != null)
				{
					managedForm.SetCle0(this.selectedCasting.CST_NAM.ToTrim().ToUpper());
				}
			}
		}

		private void BtnHisto_Click(object sender, System.EventArgs e)
		{
			// ReSharper disable once ExceptionNotDocumented
			ValvoNia.UI.Log.WriteLogClickButton(this.form.btnHisto);
			try
			{
				// Same test as the one that enables the button in CmBtnBarsOnPopupOpen: the
				// current item row must be a CastingItem with a non-null TBH_ID.
				if (this.form.dgvItems.CurrentRow != null &&
				    this.form.dgvItems.CurrentRow.DataBoundItem is CastingItem &&
				    ((CastingItem)this.form.dgvItems.CurrentRow.DataBoundItem).TBH_ID.IsNullOrDbNull() == false)
				{
					using (FormWorkstationFbkRevManager frmWorkstationTaskLinesFbkManager = new FormWorkstationFbkRevManager((CastingItem)this.form.dgvItems.CurrentRow.DataBoundItem))
					{
						frmWorkstationTaskLinesFbkManager.Load();
						frmWorkstationTaskLinesFbkManager.ShowDialog();
					}
				}
			}
			catch (System.Exception erreur)
			{
				// Any failure while building or showing the history dialog is reported to the user
				// rather than propagated.
				ElnoRa.MessageBox.Show(erreur);
			}
		}

		private void CmBtnBarsOnPopupOpen(
			object sender,
			PopupOpenEventArgs e)
		{
			// The button is shown for any CastingItem row but enabled only when its TBH_ID holds a
			// value.
			this.form.btnHisto.Visible = this.form.dgvItems.CurrentRow != null &&
			                             this.form.dgvItems.CurrentRow.DataBoundItem is CastingItem;
			this.form.btnHisto.Enabled = this.form.dgvItems.CurrentRow != null &&
										 this.form.dgvItems.CurrentRow.DataBoundItem is CastingItem &&
										 ((CastingItem)this.form.dgvItems.CurrentRow.DataBoundItem).TBH_ID.IsNullOrDbNull() == false;
		}

		private void GenerateTracabilityFolderDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Runs on a background worker and uses selectedElement.ID as the project ID;
			// SetStateString enables the button only under the Project filter with an ID above
			// zero.
			GenerateTracabilityFolder.GenerateForProject(this.companyId, this.selectedElement.ID, Param.AnalysExporteFolderTraceability, Param.AnalyseRptTraceabilityId, Param.AnlNumPattern, this.isStockPlm, false);
		}

		private void DgvProjectFilterOnBeginLoadDataAuto(
			object sender,
			ElnoRa.BeginLoadDataAutoEventArgs e)
		{
			// Refreshes control enablement at the start of a load; EnableControls reads the grids'
			// wait state through IsBusy.
			this.LoadDetail();
		}

		private void DgvProjectFilterOnLoadingDataAuto(
			object sender,
			ElnoRa.LoadingDataAutoEventArgs e)
		{
			// The grid's current filter text is applied to the freshly built table; when the
			// factory returns null, null is handed to the grid as its source.
			ProjectFilter_Table table = this.GetProjectFilterTable();
			if (table != null)
			{
				table.Filter = e.Filter.Value;
			}

			e.DataSource = table;
		}

		private void DgvProjectFilterOnLoadDataAutoCompleted(object sender,
			ElnoRa.LoadDataAutoCompletedEventArgs e)
		{
			// After caching, counts start loading in the background, and ResetCurrentItem raises
			// CurrentItemChanged so that selectedElement follows the new current row.
			this.projectFilterTable = e.DataSource as ProjectFilter_Table;

			this.lateLoadingManager.StartLoading(this.projectFilterTable);
			this.LoadDetail();
			this.form.bsProject.ResetCurrentItem();
			this.SetStateString();
		}

		private void DgvContractFilter_BeginLoadDataAuto(
			object sender,
			ElnoRa.BeginLoadDataAutoEventArgs e)
		{
			this.LoadDetail();
		}

		private void DgvContractFilter_LoadingDataAuto(
			object sender,
			ElnoRa.LoadingDataAutoEventArgs e)
		{
			ContractFilter_Table table = this.GetContractFilterTable();
			if (table != null)
			{
				table.Filter = e.Filter.Value;

				// The contract list is sorted ascending by CNT_NAM through the property descriptor
				// of Contract_Row.
				PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(typeof(NormeLin.Base.Contract.Contract_Row))[nameof(NormeLin.Base.Contract.Contract_Row.CNT_NAM)];
				table.Sort(propertyDescriptor, ListSortDirection.Ascending);
			}

			e.DataSource = table;
		}

		private void DgvContractFilter_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
		{
			// Same completion sequence as the project list: cache, start count loading,
			// resynchronise the selected element, update the state text.
			this.contractFilterTable = e.DataSource as ContractFilter_Table;

			this.lateLoadingManager.StartLoading(this.contractFilterTable);

			this.LoadDetail();

			this.form.bsContract.ResetCurrentItem();

			this.SetStateString();
		}

		private void DgvCastingBeginLoadDataAuto(
			object sender,
			ElnoRa.BeginLoadDataAutoEventArgs e)
		{
			this.LoadDetail();
			// The item list is cleared as soon as castings start reloading so items of the
			// previous casting do not stay on screen.
			this.ClearItemInfo();
		}

		private void DgvCastings_LoadingDataAuto(
			object sender,
			ElnoRa.LoadingDataAutoEventArgs e)
		{
			NormeLin.Plm.Analysis.Casting.Casting_Table table = null;

			Jalvavel.Processes.Plm.Stock.StockCastingProcess stockCastingProcess = new Jalvavel.Processes.Plm.Stock.StockCastingProcess();

			Jalvavel.Processes.Plm.Stock.StockCastingProcessArgs stockCastingProcessArgs = new Jalvavel.Processes.Plm.Stock.StockCastingProcessArgs();

			stockCastingProcessArgs.CpyId = this.companyId;
			stockCastingProcessArgs.IsStockPlm = this.isStockPlm;

			// BranoLiaLink is assigned only outside the stock PLM mode; in that mode it keeps
			// whatever default the args type gives it.
			if (!this.isStockPlm)
			{
				stockCastingProcessArgs.BranoLiaLink = Param.StockLinkId > 0;
			}

			stockCastingProcessArgs.TradIndefini = this.undefinedText;
			stockCastingProcessArgs.Kind = this.form.stockKindFilterSelector.Value;

			var statusFilter = this.form.stockTrackingFilterSelector.Value;
			// The filter chooses both the query mode and its IDs: with no filter the company ID is
			// the only ID, otherwise the selected element's ID is sent, which is -1 once a filter
			// row has been deselected; for example, project 42 selected under the Project filter
			// gives Filter Project with Ids { 42 }.
			switch (statusFilter)
			{
				case StockTrackingFilter.None:
					stockCastingProcessArgs.Filter = NormeLin.Plm.Enums.ProjectAnalysisFilter.None;
					stockCastingProcessArgs.Ids = new[] { this.companyId };
					break;
				case StockTrackingFilter.Project:
					stockCastingProcessArgs.Filter = NormeLin.Plm.Enums.ProjectAnalysisFilter.Project;
					stockCastingProcessArgs.Ids = new[] { this.selectedElement.ID };
					break;
				case StockTrackingFilter.Contract:
					stockCastingProcessArgs.Filter = NormeLin.Plm.Enums.ProjectAnalysisFilter.Contract;
					stockCastingProcessArgs.Ids = new[] { this.selectedElement.ID };
					break;
			}

			// The process runs on the grid's loading callback, and only its CastingTable is kept
			// as the grid source.
			table = stockCastingProcess.Run(stockCastingProcessArgs).CastingTable;

			e.DataSource = table;
		}

		private void DgvCastingOnLoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
		{
			// On error the previously cached castingTable is kept, and the rest of the refresh
			// still runs.
			if (e.Error != null)
			{
				ElnoRa.Data.MessageBox.Show(e.Error);
			}
			else
			{
				this.castingTable = e.DataSource as NormeLin.Plm.Analysis.Casting.Casting_Table;
			}

			this.ActiverDesactiverBoutonsListeEtGrille();
			this.LoadDetail();
			this.form.bsCasting.ResetCurrentItem();
			this.SetStateString();
			// The "Inf1" column is shown only while a project or contract filter is active.
			this.form.dgvCastings.Columns["Inf1"].Visible = this.form.stockTrackingFilterSelector.Value != StockTrackingFilter.None;
		}

		private void DgvCastings_CellContentClick(
			object sender,
			System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Cleared on every click so that OpenCad and OnOpenFormLoad never see a casting from
			// an earlier click.
			this.selectedCasting = null;

			// Only a link cell in the MEC_DOC_FK column whose text is not the translated "Cliquez
			// pour ouvrir" placeholder opens the tracking-ID form.
			if (e.RowIndex >= 0 &&
				e.ColumnIndex >= 0 &&
				this.form.dgvCastings.Columns.Contains(NormeLin.Plm.Analysis.Casting.Casting_Factory.MEC_DOC_FKFieldName) &&
				this.form.dgvCastings.Columns[NormeLin.Plm.Analysis.Casting.Casting_Factory.MEC_DOC_FKFieldName].Index == e.ColumnIndex &&
				this.form.dgvCastings.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewLinkCell cell &&
				cell.Value.ToTrim() != Traduction.TradWord("Cliquez pour ouvrir"))
			{
				this.selectedCasting = this.form.dgvCastings.Rows[e.RowIndex].DataBoundItem as NormeLin.Plm.Analysis.Casting.Casting_Row;
				this.OpenCad();
			}
		}

		private void DgvCastingOnCellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
		{
			// Cells showing the placeholder are styled as plain, read-only black text so they do
			// not look clickable; this matches the click handler, which ignores them.
			if (e.RowIndex >= 0 &&
				e.ColumnIndex >= 0 &&
				this.form.dgvCastings.Columns.Contains(NormeLin.Plm.Analysis.Casting.Casting_Factory.MEC_DOC_FKFieldName) &&
				this.form.dgvCastings.Columns[NormeLin.Plm.Analysis.Casting.Casting_Factory.MEC_DOC_FKFieldName].Index == e.ColumnIndex &&
				e.Value.ToTrim() == Traduction.TradWord("Cliquez pour ouvrir") &&
				this.form.dgvCastings.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewLinkCell cell)
			{
				cell.LinkBehavior = LinkBehavior.NeverUnderline;
				cell.ActiveLinkColor = Color.Black;
				cell.ReadOnly = true;
				cell.LinkColor = Color.Black;
				this.form.dgvCastings.Cursor = null;
			}
		}

		private void DgvCastingItems_BeginLoadDataAuto(
			object sender,
			ElnoRa.BeginLoadDataAutoEventArgs e)
		{
			this.LoadDetail();
		}

		private void dgvCastingItems_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
		{
			CastingItems_Table itemsCastingItems = null;
			ProjectPartAnalysis_Table itemsProjectPartAnalysis = null;

			// Item queries use the link mode whenever stock PLM is on or a stock link is
			// configured.
			bool branoLiaLink = this.isStockPlm || Param.StockLinkId > 0;

			string trad;
			string cstsup;
			// Worked cases: a casting labelled with undefinedText sends empty strings for name and
			// CST_SUP, no current casting sends null for both, and any other casting sends its own
			// CST_NAM and CST_SUP.
			if (this.currentCasting != null)
			{
				trad = this.currentCasting.CST_NAM.ToString();
				cstsup = this.currentCasting.CST_SUP.ToString();
				if (trad == this.undefinedText)
				{
					trad = cstsup = string.Empty;
				}
			}
			else
			{
				trad = cstsup = null;
			}

			// Stock kind fills a CastingItems_Table and Consumable fills a
			// ProjectPartAnalysis_Table; with no filter a current casting is required, while
			// Project and Contract query by selectedElement.ID even when no casting is chosen.
			if (this.form.stockKindFilterSelector.Value == StockKindFilter.Stock)
			{
				switch (this.form.stockTrackingFilterSelector.Value)
				{
					case StockTrackingFilter.None:
						if (this.currentCasting != null)
						{
							itemsCastingItems = CastingItems_Factory.GetByCstNamAndCstSup(this.companyId, trad, cstsup, branoLiaLink);
						}
						break;
					case StockTrackingFilter.Project:
					{
						int idProject = this.selectedElement.ID;
						itemsCastingItems = CastingItems_Factory.GetByAnalysisItemId(
							this.companyId, NormeLin.Plm.Enums.ProjectAnalysisFilter.Project, new int[] { idProject },
							trad,
							cstsup,
							branoLiaLink);
						break;
					}
					case StockTrackingFilter.Contract:
					{
						int idContract = this.selectedElement.ID;
						itemsCastingItems = CastingItems_Factory.GetByAnalysisItemId(
							this.companyId, NormeLin.Plm.Enums.ProjectAnalysisFilter.Contract, new int[] { idContract },
							trad,
							cstsup,
							branoLiaLink);
						break;
					}
				}
			}
			else if (this.form.stockKindFilterSelector.Value == StockKindFilter.Consumable)
			{
				switch (this.form.stockTrackingFilterSelector.Value)
				{
					case StockTrackingFilter.None:
						if (this.currentCasting != null)
						{
							// The last two arguments are the contract ID and the project ID, with
							// -1 in the slot that is not used; for example, contract 7 gives (7,
							// -1) and project 7 gives (-1, 7).
							itemsProjectPartAnalysis = ProjectPartAnalysis_Factory.GetConsumableByCstNamAndCstSup(this.companyId, trad, cstsup,
								branoLiaLink, -1, -1);
						}
						break;
					case StockTrackingFilter.Project:
					{
						int idProject = this.selectedElement.ID;
						itemsProjectPartAnalysis = ProjectPartAnalysis_Factory.GetConsumableByCstNamAndCstSup(this.companyId, trad, cstsup,
								branoLiaLink, -1, idProject);
						break;
					}
					case StockTrackingFilter.Contract:
					{
						int idContract = this.selectedElement.ID;
						itemsProjectPartAnalysis = ProjectPartAnalysis_Factory.GetConsumableByCstNamAndCstSup(this.companyId, trad, cstsup,
							branoLiaLink, idContract, -1);
						break;
					}
				}
			}

			// When neither query ran, no data source is assigned here.
			if (itemsCastingItems != null)
			{
				e.DataSource = itemsCastingItems;
			}
			else if (itemsProjectPartAnalysis != null)
			{
				e.DataSource = itemsProjectPartAnalysis;
			}
		}

		private void DgvCastingItemsOnLoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
		{
			// An error or a null source leaves the item grid empty, with the binding typed for the
			// current stock kind.
			if (e.Error != null)
			{
				this.ClearItemInfo();
				ElnoRa.Data.MessageBox.Show(e.Error);
			}
			else if (e.DataSource == null)
			{
				this.ClearItemInfo();
			}

			this.LoadDetail();
			this.SetStateString();
		}

		private void DgvCastingItemsOnCellContentClick(
			object sender,
			System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// A click in the TRI_DOC_NUM column of a CastingItems_Row opens the next-process
			// information for that row.
			if (e.RowIndex >= 0 &&
				e.ColumnIndex >= 0 &&
				this.form.dgvItems.Columns.Contains(NormeLin.Plm.Analysis.CastingItems.CastingItems_Factory.TRI_DOC_NUMFieldName) &&
				this.form.dgvItems.Columns[NormeLin.Plm.Analysis.CastingItems.CastingItems_Factory.TRI_DOC_NUMFieldName].Index == e.ColumnIndex &&
				this.form.dgvItems.Rows[e.RowIndex].DataBoundItem is CastingItems_Row castingItems)
			{
				this.OpenNextProcessWsInfo(castingItems);
			}
		}

		private void BsProject_CurrentItemChanged(object sender, System.EventArgs e)
		{
			// Changes raised while any grid is loading are ignored, so rebinding during a reload
			// does not reset the selection.
			if (this.IsBusy())
			{
				return;
			}

			// Set changes the element in place, so the prior value is cloned to compare against
			// afterwards.
			ValvoNia.Base.Element originalElementSelected = this.selectedElement.Clone();

			int selectedProjectComId = -1;
			// A COM_ID that cannot be read falls back to -1 and is treated as no selection.
			if (this.form.bsProject.Current is Project_Row projectRow &&
				(selectedProjectComId = projectRow.COM_ID.ToInt32(-1)) != -1)
			{
				var modifiedParentElementName = projectRow.COM_NAM.ToString();

				this.selectedElement.Set(modifiedParentElementName, selectedProjectComId);
				this.form.btnLevelFilter.SelectedElement = modifiedParentElementName;
			}
			else
			{
				this.selectedElement.Set(string.Empty, -1);
				this.form.btnLevelFilter.SelectedElement = string.Empty;
			}

			// When the element changed, the items-level label and both the casting and item
			// sources are cleared so they are not shown under the new element.
			if (originalElementSelected != this.selectedElement)
			{
				this.form.btnLevelItems.SelectedElement = string.Empty;
				this.ClearCastingInfo();
				this.ClearItemInfo();
			}
		}

		private void BsContract_CurrentItemChanged(
			object sender,
			System.EventArgs e)
		{
			if (this.IsBusy())
			{
				return;
			}

			// Same flow as BsProject_CurrentItemChanged, with the contract's CNT_ID and CNT_NAM
			// taking the place of the project's COM_ID and COM_NAM.
			ValvoNia.Base.Element originalElementSelected = this.selectedElement.Clone();

			int selectedContractId = -1;
			if (this.form.bsContract.Current is NormeLin.Base.Contract.Contract_Row contractRow &&
				(selectedContractId = contractRow.CNT_ID.ToInt32(-1)) != -1)
			{
				var modifiedParentElementName = contractRow.CNT_NAM.ToString();

				this.selectedElement.Set(modifiedParentElementName, selectedContractId);
				this.form.btnLevelFilter.SelectedElement = modifiedParentElementName;
			}
			else
			{
				this.selectedElement.Set(string.Empty, -1);
				this.form.btnLevelFilter.SelectedElement = string.Empty;
			}

			if (originalElementSelected != this.selectedElement)
			{
				this.form.btnLevelItems.SelectedElement = string.Empty;
				this.ClearCastingInfo();
				this.ClearItemInfo();
			}
		}

		private void BsCasting_CurrentItemChanged(
			object sender,
			System.EventArgs e)
		{
			// Current-row changes raised while the castings grid is loading are skipped.
			if (this.form.dgvCastings.IsBusy == false)
			{
				this.SetCurrentCasting(this.form.bsCasting.Current as NormeLin.Plm.Analysis.Casting.Casting_Row);
			}
		}

		private void BtnLevelFilter_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// With no active filter, a click on the filter tab does nothing.
			if (this.form.stockTrackingFilterSelector.Value == StockTrackingFilter.None)
			{
				return;
			}

			// A right-click on the filter tab while another level is shown resets the filter to
			// None, and StockTrackingFilterSelectorOnValueChanged then hides the tab and reloads.
			if (e.Button == MouseButtons.Right &&
				this.form.spTabStrip1.SelectedTab != this.form.btnLevelFilter)
			{
				this.form.stockTrackingFilterSelector.Value = StockTrackingFilter.None;
			}
		}

		private void BtnLevelCasting_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Reacts only to a right-click on the castings tab while another level is selected and
			// the tab shows a chosen casting.
			if (e.Button != MouseButtons.Right ||
				this.form.spTabStrip1.SelectedTab == this.form.btnLevelCasting ||
				string.IsNullOrWhiteSpace(this.form.btnLevelCasting.SelectedElement))
			{
				return;
			}

			if (this.form.stockTrackingFilterSelector.Value != StockTrackingFilter.None)
			{
				// Clears the casting binding, then LoadCastings reloads whichever level the tab
				// strip currently shows, which here is not the castings level.
				this.ClearCastingInfo();
				this.LoadCastings();
			}
		}

		private void SpTabStrip1OnSelectedTabChanged(object sender, ElnoRa.Data.SelectedTabChangedEventArgs e)
		{
			// Every tab change reloads the newly selected level.
			this.LoadCastings();
		}

		private void SpTabStrip1OnSelectedTabChanging(object sender, ElnoRa.Data.SelectedTabChangingEventArgs e)
		{
			// Tab changes are refused while the save button is enabled.
			e.Cancel = this.form.tsBtnSave.Enabled;
		}

		private void DockPanelTreeOnVisibleChanged(object sender, System.EventArgs e)
		{
			if (this.dockPanelTree.Visible)
			{
				if (!this.form.shipExplorer.IsLoading)
				{
					this.LoadShipExplorer();
				}
			}
			else if (this.form.shipExplorer.IsLoading)
			{
				this.form.shipExplorer.CancelLoading();
			}
		}

		private void LateLoadingManager_DataRequired(object sender, ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e)
		{
			// Count views depend on both the table type and the stock kind; project counts use the
			// supplied connection cast to ConnectionMsSql, which is null for any other connection
			// type, while contract counts take no connection.
			if (e.Table is ProjectFilter_Table)
			{
				System.Data.DataView viewCount = null;
				if (this.form.stockKindFilterSelector.Value == StockKindFilter.Stock)
				{
					viewCount = ProjectFilter_Factory.GetCastingCount(this.companyId, e.Connection as ConnectionMsSql);
				}
				else if (this.form.stockKindFilterSelector.Value == StockKindFilter.Consumable)
				{
					viewCount = ProjectFilter_Factory.GetConsumableCount(this.companyId, e.Connection as ConnectionMsSql);
				}

				if (viewCount != null)
				{
					// Counts are stored under the LinesWithAnalysis key; when no kind matched,
					// nothing is added.
					e.Data.Add(Jalvavel.Forms.Plm.Analysis.Translations.LinesWithAnalysis, viewCount);
				}
			}
			else if (e.Table is ContractFilter_Table)
			{
				System.Data.DataView viewCount = null;
				if (this.form.stockKindFilterSelector.Value == StockKindFilter.Stock)
				{
					viewCount = ContractFilter_Factory.GetCastingCount(this.companyId);
				}
				else if (this.form.stockKindFilterSelector.Value == StockKindFilter.Consumable)
				{
					viewCount = ContractFilter_Factory.GetConsumableCount(this.companyId);
				}
				if (viewCount != null)
				{
					e.Data.Add(Jalvavel.Forms.Plm.Analysis.Translations.LinesWithAnalysis, viewCount);
				}
			}
		}

		private void LateLoadingManager_EndLoad(object sender, ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e)
		{
			// Repaints the grid that owns the table so the late counts appear.
			if (e.Table is ProjectFilter_Table)
			{
				this.form.dgvProjectFilter.Refresh();
			}
			else if (e.Table is ContractFilter_Table)
			{
				this.form.dgvContractFilter.Refresh();
			}
		}

		private void ActiverDesactiverBoutonsListeEtGrille()
		{
			// Grid drop, add, edit and delete are allowed only when an element with an ID above
			// zero is selected and the user holds the matching right.
			bool bAvtiver = this.selectedElement.ID > 0;

			if (this.userFunction != null)
			{
				this.form.dgvCastings.AllowDrop = bAvtiver && this.userFunction.bModification;
				this.form.dgvCastings.AllowUserToAddRows = bAvtiver && this.userFunction.bCreation;
				this.form.dgvCastings.CanEditGrid = bAvtiver && this.userFunction.bModification;
				this.form.dgvCastings.AllowUserToDeleteRows = bAvtiver && this.userFunction.bDelete;
			}
		}

		private void InitProjectColumns()
		{
			// All four grids get their columns here, with the item grid starting in the stock
			// layout; InitCastingItemsColumns later swaps its layout when the kind changes.
			BuildStockTrackingColumns.Project(this.form.dgvProjectFilter);
			BuildStockTrackingColumns.Contract(this.form.dgvContractFilter);
			BuildStockTrackingColumns.Casting(this.form.dgvCastings, this.isStockPlm);
			BuildStockTrackingColumns.CastingItems(this.form.dgvItems);
		}

		/// <summary>
		///   Initialise les colonnes
		/// </summary>
		private void InitCastingItemsColumns()
		{
			// Any kind other than Stock uses the part-analysis column layout.
			if (this.form.stockKindFilterSelector.Value == StockKindFilter.Stock)
			{
				BuildStockTrackingColumns.CastingItems(this.form.dgvItems);
			}
			else
			{
				BuildProjectAnalysisColumns.Part(this.form.dgvItems, false, true, false);
			}
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			// Refresh is ignored while the save button is enabled.
			if (!this.form.tsBtnSave.Enabled)
			{
				this.LoadCastings();
			}
		}

		private void InitPanelStock()
		{
			this.dockPanelTree = null;

			// The tree panel is found through the docking extender and hidden; the field stays
			// null when the panel has no dock properties.
			ElnoRa.SpDockingExtenderProperties dockProperties = this.form.spDockingExtender.GetSpDockProperties(this.form.pnlTree);

			if (dockProperties != null)
			{
				this.dockPanelTree = dockProperties.DockPanel;
				this.dockPanelTree.SetVisibility(false);
			}
		}

		private NormeLin.Plm.Analysis.ProjectFilter.ProjectFilter_Table GetProjectFilterTable()
		{
			// Projects are filtered by the selected states, with all archive statuses included.
			return NormeLin.Plm.Analysis.ProjectFilter.ProjectFilter_Factory.GetProjectFilterTableByProjectStatus(
				this.companyId,
				-1,
				this.form.projectMgrStateFilterSelector.GetSelectedValues(),
				NormeLin.Base.Enums.MefArchiveStatusFilter.All,
				null,
				false);
		}

		private NormeLin.Plm.Analysis.ContractFilter.ContractFilter_Table GetContractFilterTable()
		{
			return NormeLin.Plm.Analysis.ContractFilter.ContractFilter_Factory.GetContractFilterTable(this.companyId, this.form.projectMgrStateFilterSelector.GetSelectedValues());
		}

		/// <summary>
		/// Loads whichever level the tab strip has selected and drops the cached next-process table
		/// so the next item click fetches fresh data.
		/// </summary>
		private void LoadCastings()
		{
			System.Console.WriteLine(this.form.Name + @"LoadCastings()");

			this.nextProcessTable = null;

			if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelFilter)
			{
				this.LoadTableInfos();
				// Loading the filter level also clears the casting binding and currentCasting.
				this.ClearCastingInfo();
			}
			else if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelCasting)
			{
				this.LoadCastingsInfo();
			}
			else if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelItems)
			{
				this.LoadItemsInfo();
			}
		}

		private void LoadShipExplorer()
		{
			if (this.form.btnShowTree.Checked)
			{
				_ = this.form.shipExplorer;
			}
		}

		private void LoadTableInfos()
		{
			// Loads the list of the selected sub-tab; with neither sub-tab selected nothing loads.
			if (this.form.tsFilter.SelectedTab == this.form.tiProjectFilter)
			{
				this.FilterInfoProject();
			}
			else if (this.form.tsFilter.SelectedTab == this.form.tiContractFilter)
			{
				this.FilterInfoContract();
			}
		}

		private void FilterInfoProject()
		{
			this.form.dgvProjectFilter.LoadDataAuto();
		}

		private void FilterInfoContract()
		{
			this.form.dgvContractFilter.LoadDataAuto();
		}

		private void LoadCastingsInfo()
		{
			this.form.dgvCastings.LoadDataAuto();
		}

		private void LoadItemsInfo()
		{
			this.form.dgvItems.LoadDataAuto();
		}

		private void ClearCastingInfo()
		{
			// Binding the source to a type leaves an empty list with that table's schema;
			// ClearDetail then resets currentCasting.
			this.form.bsCasting.DataSource = typeof(NormeLin.Plm.Analysis.Casting.Casting_Table);
			this.ClearDetail();
		}

		private void ClearItemInfo()
		{
			// The empty binding type follows the stock kind so that it matches the item column
			// layout.
			if (this.form.stockKindFilterSelector.Value == StockKindFilter.Stock)
			{
				this.form.bsCastingItems.DataSource = typeof(NormeLin.Plm.Analysis.CastingItems.CastingItems_Table);
			}
			else
			{
				this.form.bsCastingItems.DataSource = typeof(NormeLin.Plm.Analysis.ProjectPartAnalysis.ProjectPartAnalysis_Table);
			}
		}

		private void SetCurrentCasting(NormeLin.Plm.Analysis.Casting.Casting_Row currentCasting)
		{
			// The castings binding is re-pointed when the given row belongs to another table than
			// the one currently bound.
			if (currentCasting != null && (object)currentCasting.Table != this.form.bsCasting.DataSource)
			{
				this.form.bsCasting.DataSource = currentCasting.Table;
			}

			// The items-level label is cleared only when the casting changes to a non-null row.
			if (this.currentCasting != currentCasting)
			{
				this.currentCasting = currentCasting;
				if (this.currentCasting != null)
				{
					this.form.btnLevelItems.SelectedElement = string.Empty;
				}
			}
		}

		private void FilterStockTracking_ValueChanged(object sender, System.EventArgs e)
		{
			// A stock-kind change first rebuilds the item columns for the new kind.
			this.InitCastingItemsColumns();

			// An active filter is reset to None and this handler stops;
			// StockTrackingFilterSelectorOnValueChanged then performs the reload.
			if (this.form.stockTrackingFilterSelector.Value != StockTrackingFilter.None)
			{
				this.form.stockTrackingFilterSelector.Value = StockTrackingFilter.None;
				return;
			}

			// Switching to the castings tab reloads through SelectedTabChanged, so a direct load
			// is needed only when that tab is already selected.
			if (this.form.spTabStrip1.SelectedTab != this.form.btnLevelCasting)
			{
				this.form.spTabStrip1.SelectedTab = this.form.btnLevelCasting;
			}
			else
			{
				this.LoadCastings();
			}
		}

		private void StockTrackingFilterSelectorOnValueChanged(object sender, System.EventArgs e)
		{
			// Any active filter clears the filter label, shows the filter tab with the selector's
			// icon and the enum description, and selects it, which reloads through
			// SelectedTabChanged.
			if (this.form.stockTrackingFilterSelector.Value != StockTrackingFilter.None)
			{
				this.form.btnLevelFilter.SelectedElement = string.Empty;
				this.form.btnLevelFilter.Visible = true;
				this.form.btnLevelFilter.Icon = this.form.stockTrackingFilterSelector.GetCurrentIcon();
				this.form.btnLevelFilter.LevelText = ValvoNia.Base.Extensions.EnumExtensions.GetDescription(this.form.stockTrackingFilterSelector.Value);
				this.form.spTabStrip1.SelectedTab = this.form.btnLevelFilter;
			}

			switch (this.form.stockTrackingFilterSelector.Value)
			{
				case StockTrackingFilter.None:
					this.form.btnLevelFilter.Visible = false;
					// With no filter, the filter tab is hidden, the selected element is cleared,
					// and the castings tab is selected when the view was on the filter level or on
					// items with no chosen casting; otherwise the current level is reloaded in
					// place.
					this.selectedElement = ValvoNia.Base.Element.Null;
					if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelFilter ||
						(this.form.spTabStrip1.SelectedTab == this.form.btnLevelItems &&
						 this.form.btnLevelCasting.SelectedElement == string.Empty))
					{
						this.form.spTabStrip1.SelectedTab = this.form.btnLevelCasting;
					}
					else
					{
						this.LoadCastings();
					}
					break;

				case StockTrackingFilter.Project:
					// The sub-tab is switched and its list loaded only when it was not already
					// selected.
					if (this.form.tsFilter.SelectedTab != this.form.tiProjectFilter)
					{
						this.form.tsFilter.SelectedTab = this.form.tiProjectFilter;
						this.FilterInfoProject();
					}
					break;

				case StockTrackingFilter.Contract:
					if (this.form.tsFilter.SelectedTab != this.form.tiContractFilter)
					{
						this.form.tsFilter.SelectedTab = this.form.tiContractFilter;
						this.FilterInfoContract();
					}
					break;
			}

			this.form.spTabStrip1.Refresh();
		}

		private void ProjectMgrStateFilterSelectorOnValueChanged(object sender, System.EventArgs e)
		{
			// A state filter change reloads only the project or contract list.
			this.LoadTableInfos();
		}

		private void ClearDetail()
		{
			this.currentCasting = null;
		}

		private void LoadDetail()
		{
			this.EnableControls();
			this.SetInfoArticle();
		}

		private void EnableControls()
		{
			// Tabs and ribbon are locked while any grid loads or edits are pending; the state
			// selector also needs the filter level with a project or contract sub-tab.
			bool enabled = !this.IsBusy() && !this.form.tsBtnSave.Enabled;

			this.form.spTabStrip1.Enabled = enabled;
			this.RibbonToolPanel.TabEnabled = enabled;
			this.form.projectMgrStateFilterSelector.Enabled = enabled &&
				this.form.spTabStrip1.SelectedTab == this.form.btnLevelFilter &&
				(this.form.tsFilter.SelectedTab == this.form.tiProjectFilter ||
				 this.form.tsFilter.SelectedTab == this.form.tiContractFilter);
		}

		private void SetInfoArticle()
		{
		}

		private bool IsBusy()
		{
			// True while any of the four grids shows its wait animation.
			return this.form.dgvCastings.EnableWaitAnim ||
				this.form.dgvItems.EnableWaitAnim ||
				this.form.dgvContractFilter.EnableWaitAnim ||
				this.form.dgvProjectFilter.EnableWaitAnim;
		}

		private void SetStateString()
		{
			string stateString = string.Empty;

			// Worked case: the castings level with 12 bound rows formats 12 with the translated
			// castings label; the filter level with no filter active leaves the text empty.
			if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelFilter)
			{
				StockTrackingFilter filter = this.form.stockTrackingFilterSelector.Value;
				if (filter == StockTrackingFilter.Project)
				{
					stateString = string.Format(
						Jalvavel.Forms.Plm.Analysis.Translations.ItemsFormatter,
						this.form.bsProject.Count,
						Traduction.TradWord(Jalvavel.Forms.Plm.Analysis.Translations.ProjectsCount));
				}
				else if (filter == StockTrackingFilter.Contract)
				{
					stateString = string.Format(
						Jalvavel.Forms.Plm.Analysis.Translations.ItemsFormatter,
						this.form.bsContract.Count,
						Traduction.TradWord(Jalvavel.Forms.Plm.Analysis.Translations.ContractsCount));
				}
			}
			else if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelCasting)
			{
				stateString = string.Format(
					Jalvavel.Forms.Plm.Analysis.Translations.ItemsFormatter,
					this.form.bsCasting.Count,
					Traduction.TradWord(Jalvavel.Forms.Plm.Analysis.Translations.CastingsCount));
			}
			else if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelItems)
			{
				stateString = string.Format(
					Jalvavel.Forms.Plm.Analysis.Translations.ItemsFormatter,
					this.form.bsCastingItems.Count,
					Traduction.TradWord(Jalvavel.Forms.Plm.Analysis.Translations.ItemsCount));
			}

			this.SetStateString(stateString);

			// The traceability button needs the Project filter and a selected project ID above
			// zero, matching the project ID GenerateTracabilityFolderDoWork uses.
			this.form.btnGenerateTracabilityFolder.Enabled = this.form.stockTrackingFilterSelector.Value == StockTrackingFilter.Project && this.selectedElement.ID > 0;
		}

		private void OpenCad()
		{
			FormTrackingIdManager frmTrackingIdDocMgr = null;
			try
			{
				if (this.selectedCasting != null)
				{
					frmTrackingIdDocMgr = new FormTrackingIdManager();
					// Without a stock link the tracking-ID form gets full rights, and a change of
					// TRI_DOC_FLG there is copied onto the clicked casting; with a link it is
					// opened read-only.
					if (Param.StockLinkId <= 0)
					{
						frmTrackingIdDocMgr.SetDroits(new ValvoNia.Base.Function
						{
							bCreation = true,
							bModification = true,
							bDelete = true
						});

						// ReSharper disable once ExceptionNotDocumented
						frmTrackingIdDocMgr.FermetureSurAutreSaisie = true;
						frmTrackingIdDocMgr.TriDocFlgChanged += (sender, e) =>
						{
							this.selectedCasting.TRI_DOC_FLG = frmTrackingIdDocMgr.SelectedTrackingIdRow.TRI_DOC_FLG;
						};
					}
					else
					{
						frmTrackingIdDocMgr.SetDroits(new ValvoNia.Base.Function
						{
							bCreation = false,
							bModification = false,
							bDelete = false
						});

						frmTrackingIdDocMgr.FermetureSurAutreSaisie = true;
					}

					// The form receives the clicked casting row and is shown modally; the finally
					// block disposes it even when opening throws.
					frmTrackingIdDocMgr.CastingRow = this.selectedCasting;

					this.OpenModalManagedForm(frmTrackingIdDocMgr, false);
				}
			}
			finally
			{
				if (frmTrackingIdDocMgr != null)
				{
					frmTrackingIdDocMgr.Dispose();
				}
			}
		}

		private void OpenNextProcessWsInfo(NormeLin.Plm.Analysis.CastingItems.CastingItems_Row castingItemsRow)
		{
			string infos;
			// The next-process table is fetched once per casting load and reused for later item
			// clicks.
			if (this.nextProcessTable == null)
			{
				this.nextProcessTable = View_Feedback_Man_Factory.GetNextProcessWs(this.companyId, -1, -1, true);
			}

			var dataTable = this.nextProcessTable;
			if (dataTable != null)
			{
				using (var dataView = new System.Data.DataView(dataTable))
				{
					// Only rows whose piece index equals the item's PCS_ID are kept; for PCS_ID 17
					// the filter reads the piece-index field name followed by "=17".
					dataView.RowFilter = NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Factory.PieceIndexFieldName + "=" + castingItemsRow.PCS_ID;

					// When no row matches, no dialog opens.
					if (dataView.Count > 0)
					{
						using (FormInfoNextPreviousManager frminfoNextPreviousManager = new FormInfoNextPreviousManager(false)
						{
							UseLargeIcon = false
						})
						{
							frminfoNextPreviousManager.Load();

							// The title is built from the workstation name, NES_BON, BAR_IDT and
							// the reference of the first matched row.
							infos = castingItemsRow.WS_NAM.ToString().Trim() + "\n";
							infos += Traduction.TradWord("Origine : Bon") + " " + castingItemsRow.NES_BON.ToTrimmedString() + " Pièce " + castingItemsRow.BAR_IDT.ToTrimmedString();
							infos += "\n" + Traduction.TradWord("Valeurs du poste de charge, pièce") + " " + dataView[0][NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Factory.ReferenceAffaireFieldName].ToString() + " : ";
							infos += "\n" + Traduction.TradWord("Suiv: ");

							frminfoNextPreviousManager.Form.Font = this.form.Font;
							frminfoNextPreviousManager.Title = infos;
							frminfoNextPreviousManager.DataViewSource = dataView;
							frminfoNextPreviousManager.ShowDialog();
						}
					}
				}
			}
		}

		private void AlwaysDisplayDockTab()
		{
			// The tree panel must be found before the first load.
			base.AlwaysDisplayDockTabOnFillDockSite(false);
			this.InitPanelStock();
			this.LoadCastings();
		}
	}
}
