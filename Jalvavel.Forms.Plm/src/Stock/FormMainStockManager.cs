/*
 * Runs the main stock screen: it sets up the toolbar, opens a child stock screen for each toolbar
 * button, and tracks the storage or filter selection. The constructor tags buttons with
 * module-function keys and creates one StockContext, which AfterOpenAndNew fills with contributor
 * rights. SetMenugridProduct then enables or disables buttons from those rights, and
 * CreateContext(sender, function) narrows the create, modify and delete flags of each screen it
 * opens. Most openers do nothing while the save button is enabled, and the last screen opened is
 * kept in tsBtn until it disposes. Selection changes from the binding sources update one Element
 * field and start the state-string worker when that field changes.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex.Stock;
using ValvoNia.Base;
using NormeLin.Base.Profile;
using Jalvavel.Forms.Base.Product;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Edition;
using NormeLin.Base.ProductStorage;
using NormeLin.Base.Product;
using ZalneBex.Enums.Base;
using ZalneBex.Rights;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Stock {
	public class FormMainStockManager : FormStandardManager<FormMainStock> {
		/// <summary>
		/// Location of the current storage row, or null when that row has no location or when a
		/// project, contract, profile or family filter replaced the selection.
		/// </summary>
		private int? selectedlocationId;
		/// <summary>
		/// Dimension rows whose missing product id BeforeSave fills in; nothing is stamped while
		/// this is null.
		/// </summary>
		private NormeLin.Base.ProductDimension.ProductDimension_Table productDimensions;
		private Product_Row selectedProduct;
		/// <summary>
		/// Last screen opened through SendRibbonDroitManager; each open overwrites it, and
		/// tsBtn_SpDisposing clears it when that same screen disposes.
		/// </summary>
		private ManagedForm tsBtn;
		/// <summary>
		/// Must be positive, with an identified dimension row, before activating the detail dock
		/// closes the chart view.
		/// </summary>
		private int filterContractId;
		/// <summary>
		/// Must be positive, with an identified current product, before activating the programming
		/// dock shows the chart.
		/// </summary>
		private int filterProjectId;
		private BackendApiCallerStockMgr _backendApiCaller;
		/// <summary>
		/// Single shared StockContext: CreateContext() builds it on first use and returns the same
		/// object afterwards, so every screen opened here receives the CurrentMfcId and
		/// CurrentFunction set by the latest call.
		/// </summary>
		private StockContext context = null;
		/// <summary>
		/// Built on first access with the User contributor role and kept for the manager's life;
		/// the shared StockContext receives it when first created.
		/// </summary>
		private BackendApiCallerStockMgr BackendApiCaller {
			get {
				if (this._backendApiCaller == null) {
					this._backendApiCaller = new BackendApiCallerStockMgr(this.PlmContext, ContributorRole.User);
				}
				return this._backendApiCaller;
			}
		}
		/// <summary>
		/// Name of the dock container last seen active; a repeat activation of that same name is
		/// ignored.
		/// </summary>
		private string previousActiveDockContainer = string.Empty;
		/// <summary>
		/// Label and id of the selected storage or filter item, or Element.Null when nothing is
		/// selected.
		/// </summary>
		private Element selectedStorageAndLocation = Element.Null;
		private Function formFunction = CurrentUser.GetFunctionByType(typeof(FormMainStockManager));
		/// <summary>
		/// Tool buttons with a positive module-function key, collected by InitToolBarButton and
		/// enabled or disabled by SetMenugridProduct.
		/// </summary>
		private List<BaseItem> barButtonsToChangeVisibility = new List<BaseItem>();

		#region manager events
		public FormMainStockManager()
			: base() {
			this.threadLoadingEnabled = true;
			this.DisableBtnDelete = true;	// la supression n'est à faire dans ce formulaire
			// Tags must be set here first, because CreateContext(sender, function) and
			// SetMenugridProduct read the module-function key from each button's Tag.
			InitToolBarButton();

			if (!Param.Contract) this.Form.stockViewSelector.HideContract();	// la vue des contrats est à cacher de manière permanente
			// Masquer certain bouton de l'interface
			this.Form.btnDelivery.Visible = false;		// ils faudra gérer la page de liste avant de sactiver le bouton
			this.Form.btnChart.Visible = false;			// note pour valider l'utilité de ce graphique
			this.Form.btnAlarm.Visible = false;			// note affichage à remplacer par un ficher graphique
			this.Form.btnShowTree.Visible = false;
			this.Form.btnFind.Visible = false;			// ne fonctionne pas
			this.Form.stockViewSelector.Visible = false;
			this.Form.btnRefresh.Visible = false;
			// The stock web button appears only when the parameter converts to exactly 1; 0, 2 or
			// any other number hides it.
			this.Form.btnStockWeb.Visible = Convert.ToInt32(NormeLin.Base.Param.Param_Factory.ValeurParam("VisuTvPalette", 0)) == 1;
			// This call already creates the shared StockContext during construction, so
			// AfterOpenAndNew gets this same instance back rather than a new one.
			this.Form.btnPriceEnquiry.Visible = CreateContext().IsValuationEnabled;
		}

		protected override void AfterOpenAndNew() {
			base.AfterOpenAndNew();
			this.ReportLoadingProgress(-1, "M0122912");
			// Loads contributor rights into the shared context. CreateContext(sender, function)
			// and SetMenugridProduct both read them, and both apply no restriction when the rights
			// object is null.
			this.context = CreateContext();
			this.context.LoadContributorRights();
		}

		protected override void BeforeClose() {
			// Busy workers are asked to stop before the base close. The catch swallows any
			// exception these calls raise, so closing still reaches base.BeforeClose.
			try {
				if (this.form.bgwTreeSelection.IsBusy) this.form.bgwTreeSelection.CancelAsync();
				if (this.form.bgwStateString.IsBusy) this.form.bgwStateString.CancelAsync();
			} catch {
				// BackendWorker est déjà disposée, pas de problème
			}
			base.BeforeClose();
		}

		protected override void BeforeSave(CancelEventArgs e) {
			base.BeforeSave(e);
			// Retrieve the ProdId form the Product table form and apply to the others table row if necessary
			if (!e.Cancel) {
				// Skipped when the base cancelled the save or no product is current. Example: with
				// current product 42, dimension rows holding PRD_ID 0 or -1 become 42, while a row
				// already holding 17 keeps it.
				if (this.form.bsProducts.Current != null && this.productDimensions != null) {
					int productId = (this.form.bsProducts.Current as Product_Row).PRD_ID.ToInt32(0);
					foreach (NormeLin.Base.ProductDimension.ProductDimension_Row row in this.productDimensions.Where(s => s.PRD_ID.ToInt32(0) <= 0)) {
						row.PRD_ID = productId;
					}
				}
			}
		}

		protected override void Cancel() {
			base.Cancel();
		}

		protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm) {
			base.OnOpenFormClosed(formManager, managedForm);
			if (managedForm is FormStockProductManager) {
				this.SetSaveCancelVisibility(false);
			}
			// The binding suspension is cleared whenever an opened screen closes, so binding
			// resumes even if a stock input or output flow left it set.
			if (base.SuspendBindingNormeLinBase) {
				base.SuspendBindingNormeLinBase = false;
			}
		}

		protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm) {
			base.OnOpenFormShown(formManager, managedForm);
			if (managedForm is FormStockProductManager) {
				// The product screen is keyed on the selected product's name and id; with no
				// selected product it opens without a key.
				if (this.selectedProduct != null) {
					managedForm.SetCle0(this.selectedProduct.PRD_NAME.ToString(), this.selectedProduct.PRD_ID.ToInt32(0));
				}
			}
		}
		#endregion

		#region overridable methods
		protected override void HandleEvents() {
			// Each handler attached here has a matching removal in UnhandleEvents. A new
			// subscription needs one there too, or events keep reaching this manager after
			// unhandling.
			base.HandleEvents();
			this.form.btnPurchaseRequests.Click += btnStockPurchaseRequests_Click;
			this.form.btnFind.Click += btnFind_Click;
			this.form.btnRefresh.Click += btnRefresh_Click;
			this.form.btnEdition.Click += btnEdition_Click;
			this.form.btnInventory.Click += btnInventory_Click;
			this.form.btnStockMovements.Click += btnStockMovements_Click;
			this.form.btnStockToTerm.Click += tsBtnItemProductStockToTerm_Click;
			this.form.btnDelivery.Click += btnDelivery_Click;
			this.form.bsProductStorage.CurrentItemChanged += bsProductStorage_CurrentItemChanged;
			this.form.bsProducts.CurrentItemChanged += bsProducts_CurrentItemChanged;
			this.form.bgwStateString.DoWork += bgwStateString_DoWork;
			this.form.bgwStateString.RunWorkerCompleted += bgwStateString_RunWorkerCompleted;
			this.form.tsBtnSave.EnabledChanged += tsBtnSave_EnabledChanged;
			this.form.btnAutoStockOutputs.Click += btnAutoStockOutputs_Click;
			this.form.btnCertificates.Click += btnCertificates_Click;
			this.form.btnBookings.Click += btnBookings_Click;
			this.form.btnOptions.Click += btnOptions_Click;
			this.form.btnPriceEnquiry.Click += btnStockPriceEnquiry_Click;
			this.form.btnOrders.Click += btnStockManagerOrders_Click;
			this.form.btnStockLevels.Click += btnStockLevels_Click;
			this.form.btnStockInput.Click += btnStockInput_Click;
			this.form.btnStockOutput.Click += btnStockOutput_Click;
			this.form.btnAlarm.Click += btnAlarm_Click;
			this.form.btnChart.Click += btnChart_Click;
			this.form.btnStockWeb.Click += btnStockWeb_Click;
			this.form.bsFunctFamily.CurrentItemChanged += bsFunctFamily_CurrentItemChanged;
			this.form.bsProfiles.CurrentItemChanged += bsProfiles_CurrentItemChanged;
			this.form.bsProject.CurrentItemChanged += bsProject_CurrentItemChanged;
			this.form.bsContracts.CurrentItemChanged += bsContracts_CurrentItemChanged;
			this.Form.barManager.ActiveDockContainerChanged += barManager_ActiveDockContainerChanged;
		}

		protected override void UnhandleEvents() {
			base.UnhandleEvents();
			this.form.btnStockToTerm.Click -= tsBtnItemProductStockToTerm_Click;
			this.form.btnOrders.Click -= btnStockManagerOrders_Click;
			this.form.btnStockLevels.Click -= btnStockLevels_Click;
			this.form.btnStockInput.Click -= btnStockInput_Click;
			this.form.btnStockOutput.Click -= btnStockOutput_Click;
			this.form.btnAutoStockOutputs.Click -= btnAutoStockOutputs_Click;
			this.form.btnCertificates.Click -= btnCertificates_Click;
			this.form.btnPurchaseRequests.Click -= btnStockPurchaseRequests_Click;
			this.form.btnInventory.Click -= btnInventory_Click;
			this.form.btnStockMovements.Click -= btnStockMovements_Click;
			this.form.btnAlarm.Click -= btnAlarm_Click;
			this.form.btnFind.Click -= btnFind_Click;
			this.form.btnRefresh.Click -= btnRefresh_Click;
			this.form.btnEdition.Click -= btnEdition_Click;
			this.form.btnChart.Click -= btnChart_Click;
			this.form.btnOptions.Click -= btnOptions_Click;
			this.form.btnBookings.Click -= btnBookings_Click;
			this.form.btnStockWeb.Click -= btnStockWeb_Click;
			this.form.btnPriceEnquiry.Click -= btnStockPriceEnquiry_Click;
			this.form.btnDelivery.Click -= btnDelivery_Click;
			this.form.bsProducts.CurrentItemChanged -= bsProducts_CurrentItemChanged;
			this.form.bsProductStorage.CurrentItemChanged -= bsProductStorage_CurrentItemChanged;
			this.form.bgwStateString.DoWork -= bgwStateString_DoWork;
			this.form.bgwStateString.RunWorkerCompleted -= bgwStateString_RunWorkerCompleted;
			this.form.tsBtnSave.EnabledChanged -= tsBtnSave_EnabledChanged;
			this.form.bsFunctFamily.CurrentItemChanged -= bsFunctFamily_CurrentItemChanged;
			this.form.bsProfiles.CurrentItemChanged -= bsProfiles_CurrentItemChanged;
			this.form.bsProject.CurrentItemChanged -= bsProject_CurrentItemChanged;
			this.form.bsContracts.CurrentItemChanged -= bsContracts_CurrentItemChanged;
			this.Form.barManager.ActiveDockContainerChanged -= barManager_ActiveDockContainerChanged;
		}

		protected override void FormVisible() {
			base.FormVisible();
			// Button enabling depends on the rights loaded in AfterOpenAndNew, so it runs through
			// InvokeMethod once the form is visible, before progress is set to 100.
			InvokeMethod(new MethodInvoker(this.SetMenugridProduct));
			this.ReportLoadingProgress(100, null);
		}
		#endregion

		#region event handlers
		private void btnRefresh_Click(object sender, EventArgs e) {
			if (!this.form.tsBtnSave.Enabled) this.SetSaveCancelVisibility(true);
		}

		private void btnEdition_Click(object sender, EventArgs e) {
			// ForceUserToSave gets a chance to clear pending changes. The state is checked again
			// afterwards, and the report screen opens only if the save button is then disabled.
			if (this.Form.tsBtnSave.Enabled) this.ForceUserToSave();
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			// The report screen gets its own Function with only modification set and no rights
			// narrowing, and the returned screen is not kept in tsBtn.
			Function fonction = new Function();
			fonction.TypeFunction = typeof(FormReportManager);
			ReportContext context = new ReportContext();
			context.ReportModule = ValvoNia.Base.TradCombos.ReportModule.Stock;
			context.UserId = CurrentUser.ID;
			fonction.Parameter = new object[] { context };
			fonction.bModification = true;
			SendRibbonDroitManager(fonction);
		}

		private void btnFind_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) this.ForceUserToSave();
		}

		private void btnDelivery_Click(object sender, EventArgs e) {
		}

		private void btnStockPurchaseRequests_Click(object sender, EventArgs e) {
			// Like the other screen openers below, this returns at once while the save button is
			// enabled, so no child screen opens from here over pending edits.
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			StockContext context = null;
			Function function = new Function();
			function.bCreation = true;
			function.bModification = true;
			function.bDelete = true;
			// The create, modify and delete flags set above are only a request: CreateContext may
			// overwrite all three from the user's rights for this button's key before the screen
			// opens with them.
			context = this.CreateContext(sender, function);

			function.TypeFunction = typeof(FormStockPurchaseRequestsManager);
			function.Parameter = new object[] { context };

			// The new screen replaces any earlier one in tsBtn, and the disposing hook releases
			// that reference when the screen goes away.
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void btnStockPriceEnquiry_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			StockContext context = null;
			Function function = new Function();
			function.TypeFunction = typeof(FormStockPriceEnquiriesManager);
			function.bModification = true;
			function.bDelete = true;
			function.bCreation = true;
			context = this.CreateContext(sender, function);
			function.Parameter = new object[] { context };
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void btnStockManagerOrders_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			Function function = new Function();
			function.bCreation = true;
			function.bModification = true;
			function.bDelete = true;
			StockContext context = this.CreateContext(sender, function);

			function.TypeFunction = typeof(FormStockOrdersManager);
			function.Parameter = new object[] { context };
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void btnStockLevels_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			StockContext context = null;
			Function function = new Function();
			// Only modification is requested, but CreateContext can still turn on create or delete
			// when a rights entry for the key allows them.
			function.bModification = true;
			context = this.CreateContext(sender, function);

			function.TypeFunction = typeof(FormStockLevelsManager);
			function.Parameter = new object[] { context };
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void tsBtnItemProductStockToTerm_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			Function function = new Function();
			function.bModification = true;
			StockContext context = this.CreateContext(sender, function);

			function.TypeFunction = typeof(FormStockToTermManager);
			function.Parameter = new object[] { context };
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void btnInventory_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			StockContext context = null;
			Function function = new Function();
			function.bModification = true;
			function.bCreation = true;
			function.bDelete = true;
			context = this.CreateContext(sender, function);

			function.TypeFunction = typeof(FormStockInventoriesManager);
			function.Parameter = new object[] { context };
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void btnStockMovements_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			StockContext context = null;
			Function function = new Function();
			// Delete and create start false, but as with the other screens, a rights entry for the
			// key replaces all three flags.
			function.bDelete = false;
			function.bCreation = false;		// Création des mouvements automatique et non manuelle
			function.bModification = true;

			context = this.CreateContext(sender, function);

			function.TypeFunction = typeof(FormStockMovementsManager);
			function.Parameter = new object[] { context };
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void btnAutoStockOutputs_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			StockContext context = null;
			Function function = new Function();
			function.bModification = true;
			function.bDelete = false;
			function.bCreation = false;
			context = this.CreateContext(sender, function);

			function.TypeFunction = typeof(FormAutoStockOutputsManager);
			function.Parameter = new object[] { context };
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void btnCertificates_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			StockContext context = null;
			Function function = new Function();
			function.bCreation = false;
			function.bDelete = false;
			function.bModification = true;
			context = this.CreateContext(sender, function);

			function.TypeFunction = typeof(FormStockCertificatesManager);
			function.Parameter = new object[] { context };
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void btnAlarm_Click(object sender, EventArgs e) {
			// The using block disposes the dialog. Only a confirmed choice with a positive product
			// id resets the view selector to Any.
			using (FormListProductDimensionManager manager = new FormListProductDimensionManager()) {
				manager.Load();
				if (manager.ShowDialog() == DialogResult.OK && manager.PRD_ID > 0) {
					this.Form.stockViewSelector.Value = StockView.Any;
				}
			}
		}

		private void btnStockWeb_Click(object sender, EventArgs e) {
			// This screen gets no StockContext, and its flags are not narrowed by rights; its only
			// parameter is the stock destination.
			if (this.Form.tsBtnSave.Enabled == false) {
				Function function = new Function();
				function.TypeFunction = typeof(Webview.FormWebviewManager);
				function.bCreation = false;
				function.bDelete = false;
				function.bModification = true;
				function.Parameter = new object[] { Webview.WebviewHelper.WebviewDestination.Stock };
				this.tsBtn = this.SendRibbonDroitManager(function);
				if (this.tsBtn != null) {
					this.tsBtn.SpDisposing += tsBtn_SpDisposing;
				}
			}
		}

		private void btnOptions_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			StockContext context = null;
			Function function = new Function();
			function.bCreation = true;
			function.bDelete = true;
			function.bModification = true;
			context = this.CreateContext(sender, function);

			function.TypeFunction = typeof(FormStockOptionsManager);
			function.Parameter = new object[] { context };
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void btnBookings_Click(object sender, EventArgs e) {
			if (this.Form.tsBtnSave.Enabled) {
				return;
			}

			StockContext context = null;
			Function function = new Function();
			function.bCreation = true;
			function.bDelete = true;
			function.bModification = true;
			context = this.CreateContext(sender, function);

			function.TypeFunction = typeof(FormStockBookingsManager);
			function.Parameter = new object[] { context };
			this.tsBtn = this.SendRibbonDroitManager(function);
			if (this.tsBtn != null) {
				this.tsBtn.SpDisposing += tsBtn_SpDisposing;
			}
		}

		private void btnChart_Click(object sender, EventArgs e) {
			this.SetChartVisibility(true);
		}

		private void btnStockInput_Click(object sender, EventArgs e) {
			Function fonction = null;
			FormStockInputManager manager = null;
			try {
				// This checks the cancel button, not the save button. Returning here still runs
				// the finally block, which only resets the suspension because no manager exists
				// yet.
				if (this.form.tsBtnCancel.Enabled) {
					return;
				}

				// Binding stays suspended while the input screen runs. The finally block restores
				// it even if loading or showing throws.
				base.SuspendBindingNormeLinBase = true;
				fonction = new Function();
				fonction.TypeFunction = typeof(FormStockInputManager);
				fonction.bCreation = true;
				fonction.bModification = true;
				fonction.bDelete = true;
				// The rights check happens inside CreateContext, so SetDroits receives flags that
				// may already be narrowed.
				Jalvavel.Forms.Plm.Stock.Contexts.StockLevelContext context = new Jalvavel.Forms.Plm.Stock.Contexts.StockLevelContext(this.CreateContext(sender, fonction));
				manager = new FormStockInputManager(context);
				manager.SetDroits(fonction);
				manager.CreationMode = true;
				manager.DisableBtnNextDbInput = true;
				manager.FermetureSurAutreSaisie = true;
				manager.Load();
				// The manager is disposed in finally as soon as this call returns.
				this.OpenModalManagedForm(manager, false);
			} finally {
				if (manager != null) manager.Dispose();
				base.SuspendBindingNormeLinBase = false;
			}
		}

		private void btnStockOutput_Click(object sender, EventArgs e) {
			Function fonction = null;
			FormStockOutputManager manager = null;
			try {
				if (this.form.tsBtnCancel.Enabled) {
					return;
				}
				// The same suspend-and-restore pattern as the input screen applies here, including
				// on the early return above.
				base.SuspendBindingNormeLinBase = true;
				fonction = new Function();
				fonction.TypeFunction = typeof(FormStockOutputManager);
				fonction.bCreation = true;
				fonction.bModification = true;
				fonction.bDelete = true;
				manager = new FormStockOutputManager(new Jalvavel.Forms.Plm.Stock.Contexts.StockLevelContext(this.CreateContext(sender, fonction)));
				// The output manager gets the flags that CreateContext may have narrowed.
				manager.SetDroits(fonction);
				manager.CreationMode = true;
				manager.DisableBtnNextDbInput = true;
				manager.FermetureSurAutreSaisie = true;
				manager.Load();
				this.OpenModalManagedForm(manager, false);
			} finally {
				if (manager != null) manager.Dispose();
				base.SuspendBindingNormeLinBase = false;
			}
		}

		/// <summary>
		/// Example: screen A opens, then screen B replaces it in tsBtn. When A disposes, only A's
		/// hook is removed and tsBtn still holds B. If the sender is not a ManagedForm, the current
		/// tsBtn is used instead.
		/// </summary>
		private void tsBtn_SpDisposing(object sender, EventArgs e) {
			// Detaches itself from the disposing screen, and clears the field only when it still
			// holds that screen.
			ManagedForm disposing = sender as ManagedForm ?? this.tsBtn;
			if (disposing != null) disposing.SpDisposing -= tsBtn_SpDisposing;
			if (this.tsBtn == disposing) this.tsBtn = null;
		}

		private void tsBtnSave_EnabledChanged(object sender, EventArgs e) {
			// Runs on every change in the save state, keeping the tool panel tab in step with
			// pending edits.
			SetSaveCancelVisibility();
		}

		private void bsProject_CurrentItemChanged(object sender, EventArgs e) {
			NormeLin.Base.Project.Project_Row row = this.form.bsProject.Current as NormeLin.Base.Project.Project_Row;
			// A missing row maps to id -1 and an empty name, which OnFilterChanged turns into
			// Element.Null; the project name is read through the base row type.
			int id = -1;
			string name = string.Empty;
			if (row != null) {
				id = row.COM_ID.ToInt32(-1);
				name = ((NormeLin.Base.Project.Project_Base_Row)row).COM_NAM.ToString();
			}

			this.OnFilterChanged(id, name);
		}

		private void bsContracts_CurrentItemChanged(object sender, EventArgs e) {
			// Same mapping as the project filter, using the contract id and name.
			NormeLin.Base.Contract.Contract_Row row = this.form.bsContracts.Current as NormeLin.Base.Contract.Contract_Row;
			int id = -1;
			string name = string.Empty;
			if (row != null) {
				id = row.CNT_ID.ToInt32(-1);
				name = row.CNT_NAM.ToString();
			}

			this.OnFilterChanged(id, name);
		}

		private void bsProfiles_CurrentItemChanged(object sender, EventArgs e) {
			// Same mapping, using the profile id and name.
			NormeLin.Base.Profile.Profile_Row row = this.form.bsProfiles.Current as NormeLin.Base.Profile.Profile_Row;
			int id = -1;
			string name = string.Empty;
			if (row != null) {
				id = row.PRF_ID.ToInt32(-1);
				name = row.PRF_NAM.ToString();
			}

			this.OnFilterChanged(id, name);
		}

		private void bsFunctFamily_CurrentItemChanged(object sender, EventArgs e) {
			// Same mapping, using the family id and name.
			NormeLin.Base.Funct_Fam.Funct_Fam_Row row = this.form.bsFunctFamily.Current as NormeLin.Base.Funct_Fam.Funct_Fam_Row;
			int id = -1;
			string name = string.Empty;
			if (row != null) {
				id = row.FAM_ID.ToInt32(-1);
				name = row.FAM_NAME.ToString();
			}

			OnFilterChanged(id, name);
		}

		private void bsProductStorage_CurrentItemChanged(object sender, EventArgs e) {
			// Storage and location each default to -1, so a row without a location still selects
			// its storage.
			int locId = -1;
			int strId = -1;
			string label = string.Empty;
			ProductStorage_Row row = this.form.bsProductStorage.Current as ProductStorage_Row;
			if (row != null) {
				strId = row.STR_ID.ToInt32(-1);
				locId = row.LOC_ID.ToInt32(-1);
				label = row.LabelStorageAndLocation;
			}

			OnStorageAndLocationChanged(strId, locId, label);
		}

		private void OnStorageAndLocationChanged(int storageId, int locationId, string label) {
			// Set acts on the held Element instead of replacing it, so the clone taken first is
			// what the comparison sees as the old selection.
			Element previousSelect = this.selectedStorageAndLocation.Clone();
			if (storageId != -1) this.selectedStorageAndLocation.Set(label, storageId);
			else this.selectedStorageAndLocation = Element.Null;
			// The location is kept only when the row supplies one; -1 becomes null.
			if (locationId != -1) this.selectedlocationId = locationId;
			else this.selectedlocationId = null;
			// Only the storage part is compared, so moving to another location under the same
			// storage label and id does not start the state worker.
			if (previousSelect != this.selectedStorageAndLocation) this.OnStateChanged();
		}

		private void OnFilterChanged(int id, string name) {
			// Any filter choice drops the location, because the selection now names a project,
			// contract, profile or family rather than a storage.
			this.selectedlocationId = null;
			Element previousSelect = this.selectedStorageAndLocation.Clone();
			if (id != -1) this.selectedStorageAndLocation.Set(name, id);
			else this.selectedStorageAndLocation = Element.Null;
			if (previousSelect != this.selectedStorageAndLocation) this.OnStateChanged();
		}

		private void bsProducts_CurrentItemChanged(object sender, EventArgs e) {
		}

		private void bgwStateString_DoWork(object sender, DoWorkEventArgs e) {
		}

		private void bgwStateString_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// The worker's result is shown only when it is a string; any other result reaches
			// SetStateString as null.
			this.SetStateString(e.Result as string);
		}
		#endregion

		#region private methods
		private void InitToolBarButton() {
			this.form.btnPurchaseRequests.Tag = ModuleFunctionKeys.PurchaseRequests;
			this.form.btnOptions.Tag = ModuleFunctionKeys.Bookings;
			this.form.btnCertificates.Tag = ModuleFunctionKeys.Certificates;
			this.form.btnBookings.Tag = ModuleFunctionKeys.Bookings;
			this.form.btnAutoStockOutputs.Tag = ModuleFunctionKeys.AutoStockOutputs;
			this.form.btnPriceEnquiry.Tag = ModuleFunctionKeys.PriceEnquiries;
			this.form.btnOrders.Tag = ModuleFunctionKeys.Orders;
			// This tag is a plain int, not a ModuleFunctionKeys value, so the loop below leaves
			// this button out of the rights-driven list.
			this.form.btnDelivery.Tag = 999;
			this.form.btnStockLevels.Tag = ModuleFunctionKeys.StockLevels;
			this.form.btnInventory.Tag = ModuleFunctionKeys.Inventory;
			this.form.btnStockInput.Tag = ModuleFunctionKeys.StockInput;
			this.form.btnStockOutput.Tag = ModuleFunctionKeys.StockOutput;
			this.form.btnStockToTerm.Tag = ModuleFunctionKeys.StockToTerm;
			this.form.btnStockMovements.Tag = ModuleFunctionKeys.StockMovements;
			// Only direct sub-items of the tools menu are scanned. An item qualifies when its Tag
			// is a ModuleFunctionKeys value above 0.
			foreach (BaseItem item in this.form.tsBtnTools.SubItems) {
				if (item.Tag is ModuleFunctionKeys) {
					var moduleFunction = (ModuleFunctionKeys)item.Tag;
					if ((int)moduleFunction > 0) {
						this.barButtonsToChangeVisibility.Add(item);
					}
				}
			}
		}

		private StockContext CreateContext(object sender, Function function) {
			// The sender must be a toolbar item tagged in InitToolBarButton; its key is unboxed to
			// int to look up rights.
			int moduleFunctionId = (int)((BaseItem)sender).Tag;
			// This returns the shared instance, so the values set next replace those left by the
			// previous opener.
			StockContext context = CreateContext();
			context.CurrentMfcId = moduleFunctionId;
			// CurrentFunction stays null unless a non-null rights entry for the key is found
			// below.
			context.CurrentFunction = null;
			IContributorRightsDto cr = this.context.ContributorRights;
			// Having no rights loaded counts as admin: the caller's flags pass through unchanged.
			bool isAdmin = cr == null || cr.IsAdmin;
			// Example: Inventory requests create, modify and delete. A rights entry with CanCreate
			// false, CanModify true and CanDelete false leaves that screen with modify only. With
			// no entry for the key, the requested flags stay as set.
			if (!isAdmin && moduleFunctionId > 0) {
				ModuleFunctionRightsDto dto;
				if (context.ContributorRights.ModuleFunctionRights.TryGetValue(moduleFunctionId, out dto)) {
					if (dto != null) {
						function.bCreation = dto.CanCreate;
						function.bModification = dto.CanModify;
						function.bDelete = dto.CanDelete;
						context.CurrentFunction = function;
					}
				}
			}
			return context;
		}

		private StockContext CreateContext() {
			// Created only once; the constructor's valuation check makes the first call.
			if (context == null) {
				context = new StockContext(this.BaseInfoApiCaller, this.BackendApiCaller, this.PlmContext.CpyId, this.PlmContext.UserId);
			}
			return context;
		}

		private void RefreshViewsLayout(bool separateViews = true) {
		}

		private void SetChartVisibility(bool separateViews) {
		}

		private void CloseChartView() {
			this.SetChartVisibility(false);
		}

		private void SetComboViewVisibility() {
			// Only Bar controls in the fill dock site lose their always-shown dock tab. Other
			// controls are skipped, and nothing happens when there is no fill site.
			if (this.GetBarManager().FillDockSite != null) {
				foreach (var panel in this.GetBarManager().FillDockSite.Controls) {
					var combo = panel as Bar;
					if (combo != null)
						combo.AlwaysDisplayDockTab = false;
				}
			}
		}

		private void SetSaveCancelVisibility(bool status) {
		}

		private void SetSaveCancelVisibility() {
			// The tool panel tab is enabled only while nothing waits to be saved; with the save
			// button enabled, the tab is disabled.
			bool status = !this.form.tsBtnSave.Enabled;
			this.RibbonToolPanel.TabEnabled = status;
			this.RefreshViewsLayout(true);
		}

		private void OnStateChanged() {
			// A change that arrives while the worker is running does not start another run, so the
			// displayed state comes from the run already in progress.
			if (this.form.bgwStateString.IsBusy == false)
				this.form.bgwStateString.RunWorkerAsync();
		}

		private void barManager_ActiveDockContainerChanged(object sender, ActiveDockContainerChangedEventArgs e) {
			// Activating the container that was last active does nothing. The name is recorded for
			// any other container, including ones that neither branch handles.
			if (e.IsActive) {
				if (e.Item != null) {
					if (this.previousActiveDockContainer != e.Item.Name) {
						this.previousActiveDockContainer = e.Item.Name;
						if (e.Item.Name == "DockDetail") {
							// The chart closes only for an identified dimension row (PDM_ID above
							// 0) under a positive contract filter. The close is posted with
							// BeginInvoke, so it runs after this event finishes.
							NormeLin.Base.ProductDimension.ProductDimension_Row pdLine = this.form.bsProductDimension.Current as NormeLin.Base.ProductDimension.ProductDimension_Row;
							if (pdLine != null
								&& pdLine.PDM_ID.ToInt32(0) > 0 &&
								this.filterContractId > 0
								) {
								this.form.BeginInvoke(new Action(this.CloseChartView));
							}
						} else if (e.Item.Name == "DockPrograming") {
							// The product row is captured now, but the project filter is read only
							// when the posted action runs.
							Product_Row row = this.form.bsProducts.Current as Product_Row;
							this.form.BeginInvoke((Action)(() => {
								if (row != null && row.PRD_ID.ToInt32(0) > 0 && this.filterProjectId > 0) {
									this.SetChartVisibility(true);
								}
							}));
						}
					}
				}
			}
		}

		private void SetMenugridProduct() {
			this.SetComboViewVisibility();
			// Admin users, or a missing rights object, leave every button as it is. Otherwise each
			// tagged button needs a rights entry to stay enabled.
			if (this.barButtonsToChangeVisibility != null && this.barButtonsToChangeVisibility.Count > 0) {
				IContributorRightsDto cr = this.context.ContributorRights;
				if (cr != null && cr.IsAdmin == false) {
					//显示所有可以看到的按钮
					foreach (var item in this.barButtonsToChangeVisibility) {
						var value = item.Tag;
						if (value is ModuleFunctionKeys) {
							var key = (ModuleFunctionKeys)value;
							int moduleFunctionId = (int)key;
							ModuleFunctionRightsDto dto;
							if (this.context.ContributorRights.ModuleFunctionRights.TryGetValue(moduleFunctionId, out dto) && dto != null) {
								bool visible = true;
								// The stock input and output buttons also need create rights.
								// Example: an entry with CanCreate false disables those two
								// buttons but leaves other buttons with entries enabled.
								if (moduleFunctionId == (int)this.form.btnStockOutput.Tag
									|| moduleFunctionId == (int)this.form.btnStockInput.Tag) {
									visible = dto.CanCreate;
								}
								item.Enabled = visible;
							} else {
								item.Enabled = false;
							}
						}
					}
				}
			}
			SetSaveCancelVisibility(false);
		}
		#endregion
	}
}
