using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.ProjectManager;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Filter;
using NormeLin.Base.Param;
using Jalvavel.Edition;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.TradCombos;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Api.Model.ViewModels;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Gestion de la fenêtre des commandes de stock
    /// </summary>
    public class FormStockOrdersManager : FormStandardManager<FormStockOrders>
    {
        #region Champs
        private IViewModelObjectBase _selectedFilterItem = null;
        private DrawingStatusCollection _drawingStatusCollection;
        private List<string> _selectedFilterNames = null;
        private StockContext _stockContext;
        private HashSet<int> _ordersToDelete;
        private const string ConfigKeyOrderFilter = nameof(FormStockOrders) + "-OrderFilter";
        private const string ConfigKeyOrderStatusFilter = nameof(FormStockOrders) + "-OrderStatusFilter";
        private const string ConfigKeyOrderProductionChangeFilter = nameof(FormStockOrders) + "-OrderProductionChangeFilter";
        private int _key = -1;
        #endregion

        #region Propriétés
        /// <summary>
        /// Filtre de commande actuellement sélectionné
        /// </summary>
        private OrderFilter CurrentOrderFilter
        {
            get
            {
                return Form.stockOrdersSelector.Value;
            }
            set
            {
                if (Form.stockOrdersSelector.Value != value)
                {
                    Form.stockOrdersSelector.Value = value;
                }
            }
        }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur initial
        /// </summary>
        public FormStockOrdersManager()
	    {
		    Form.btnTest.Visible = Variables.RootParameters.IsOnDev;
		    Form.pnlMain.Dock = DockStyle.Fill;
		    Form.tsFilter.Visible = false;
		    DisableBtnDelete = true;

		    // Affichage onglet active
		    Form.spTabStrip1.SelectedTab = Form.btnLevelFilter; // onglet filtre
		    Form.tsFilter.SelectedTab = Form.tiFilter; // non filtré
		    Form.stockOrdersStatusSelector.Enabled = false; // non actif car onglet sélection

		    Form.projectMgrStateFilterSelector.Enabled = false; // non actif car onglet actif sur le filtre

		    Form.bsOrders.DataSource = typeof(OrderViewModelList);
		    Form.dgvOrders.SP_ContextMenuBar = Form.cmbOrder;
		    Form.dgvOrders.SP_ContextMenuName = "&Commandes"; // Gestion des Commandes
		    
		    Form.stockOrdersStatusSelector.MultiSelection = true;

		    // The project status selector is shown only when drawing statuses are enabled;
		    // otherwise it is hidden and set to null so it never restricts projects.
		    if (Param.DrawingStatus)
		    {
		        // Commandes que l'on souhaite visible initialement : hors archivés
		        Form.projectMgrStateFilterSelector.Mode = ProjectManagerStateFilterSelectorMode.StockFilter;
		        Form.projectMgrStateFilterSelector.Visible = true;
		        
		        // Restores the user's last project status selection under the same key used when
		        // saving.
		        Form.projectMgrStateFilterSelector.SetSelectedValues(Form.projectMgrStateFilterSelector.GetLastSelectionUser(Form.Name + "-OrdersProjectStatus-ContractVisaIdStatus"));
		    }
		    else
		    {
		        Form.projectMgrStateFilterSelector.Visible = false;
		        Form.projectMgrStateFilterSelector.Value = DrawingStatus.Null;
		    }
            
		    if (Param.DrawingStatus)
		    {
		        _drawingStatusCollection = Param_Factory.GetDrawingStatusCollection();
		        ElnoRa.SP_Traduction.TradProjectStatusTypeCollection(_drawingStatusCollection, false);
		    }

		    // Starts with no filter, which shows the orders tab and triggers its first load.
		    ApplyOrderFilter(OrderFilter.None);
		    ShowOrders();
		    
		    if (Param.UniteDefaut)
		    {
			    Form.btnSetUnit.Visible = false;
		    }
		}

	    /// <summary>
	    /// Constructeur avec contexte
	    /// </summary>
	    /// <param name="stockContext"></param>
	    public FormStockOrdersManager(StockContext stockContext) : this()
		{
			// The context is set after the base constructor has already applied the initial
			// filter, so that load runs before the context exists.
			_stockContext = stockContext;

			BuildOrdersColumns();

			// Active-only management hides the project filter button and the project status
			// selector; active-and-stock hides the contract filter button.
			switch (_stockContext.StockLevelManagement)
			{
				case StockLevelManagement.Contract:
					Form.stockOrdersSelector.HideButton(OrderFilter.Project);
					Form.projectMgrStateFilterSelector.Visible = false;
					break;

				case StockLevelManagement.Project:
					Form.stockOrdersSelector.HideButton(OrderFilter.Contract);
					break;
			}
		}
        #endregion

        #region Evénements

        /// <summary>
        /// Mise en place des événements
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

			Form.btnRefresh.Click += Action_RefreshClick;
			Form.btnTest.Click += Action_BtnTestClick;
            Form.dgvOrders.LoadingDataAuto += DgvOrders_LoadingDataAuto;
            Form.dgvOrders.LoadDataAutoCompleted += DgvOrders_LoadDataAutoCompleted;

			Form.projectMgrStateFilterSelector.ValueChanged += Action_ProjectMgrStateFilterSelectorValueChanged;
			Form.dgvFilter.BeginLoadDataAuto += DgvFilter_BeginLoadDataAuto;

			Form.btnCopy.Click += Action_BtnCopyClick;
			Form.stockOrdersSelector.ValueChanged += Action_StockOrdersSelectorValueChanged;

			Form.bsFilter.CurrentItemChanged += BsFilter_CurrentItemChanged;
			Form.bsOrders.CurrentItemChanged += BsOrders_CurrentItemChanged;

			Form.dgvFilter.LoadingDataAuto += DgvFilter_LoadingDataAuto;
			Form.dgvFilter.LoadDataAutoCompleted += DgvFilter_LoadDataAutoCompleted;

			Form.btnSetUnit.PropertyChanged += BtnSetUnit_PropertyChanged;
			Form.btnChangeStatus.Click += Action_ChangeStatusClick;
			Form.btnOrderDelivery.Click += Action_OrderDeliveryClick;
			// Popup ouvert pour activer ou non les actions
			Form.cmbOrder.PopupOpen += CmbOrder_PopupOpen;

			Form.stockOrdersStatusSelector.ValueChanged += Action_StockOrdersStatusSelectorValueChanged;
			Form.stockOrdersProductionChangeSelector.ValueChanged += Action_StockOrdersProductionChangeSelectorValueChanged;

			Form.btnLevelOrders.DataBindings.Add(new Binding("DataSource", Form.bsOrders, "Count", true));
			Form.dgvOrders.BeginLoadDataAuto += DgvOrders_BeginLoadDataAuto;

			Form.dgvOrders.ClickBtnNew += DgvOrders_ClickBtnNew;
			Form.dgvOrders.CellDoubleClick += DgvOrders_CellDoubleClick;

			Form.dgvOrders.BeforeDelete += DgvOrders_BeforeDelete;
			Form.spTabStrip1.SelectedTabChanged += SpTabStrip1_SelectedTabChanged;

			this.form.btnEdition.Click += Action_EditionClick;
        }

        /// <summary>
        /// Suppression de la mise en place des événements
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

			Form.btnOrderDelivery.Click -= Action_OrderDeliveryClick;
			// Popup ouvert pour activer ou non les actions
			Form.cmbOrder.PopupOpen -= CmbOrder_PopupOpen;

			Form.btnCopy.Click -= Action_BtnCopyClick;
			Form.stockOrdersSelector.ValueChanged -= Action_StockOrdersSelectorValueChanged;

			Form.bsFilter.CurrentItemChanged -= BsFilter_CurrentItemChanged;
			Form.bsOrders.CurrentItemChanged -= BsOrders_CurrentItemChanged;

			Form.dgvFilter.LoadingDataAuto -= DgvFilter_LoadingDataAuto;
			Form.dgvFilter.LoadDataAutoCompleted -= DgvFilter_LoadDataAutoCompleted;

			Form.projectMgrStateFilterSelector.ValueChanged -= Action_ProjectMgrStateFilterSelectorValueChanged;
			Form.dgvFilter.BeginLoadDataAuto -= DgvFilter_BeginLoadDataAuto;

			Form.btnSetUnit.PropertyChanged -= BtnSetUnit_PropertyChanged;
			Form.btnChangeStatus.Click -= Action_ChangeStatusClick;

			Form.stockOrdersStatusSelector.ValueChanged -= Action_StockOrdersStatusSelectorValueChanged;
			Form.stockOrdersProductionChangeSelector.ValueChanged -= Action_StockOrdersProductionChangeSelectorValueChanged;

			Form.btnRefresh.Click -= Action_RefreshClick;
			Form.btnTest.Click -= Action_BtnTestClick;
			Form.btnLevelOrders.DataBindings.Clear();
			Form.dgvOrders.BeginLoadDataAuto -= DgvOrders_BeginLoadDataAuto;

			Form.dgvOrders.ClickBtnNew -= DgvOrders_ClickBtnNew;
			Form.dgvOrders.CellDoubleClick -= DgvOrders_CellDoubleClick;

			Form.dgvOrders.BeforeDelete -= DgvOrders_BeforeDelete;
			Form.spTabStrip1.SelectedTabChanged -= SpTabStrip1_SelectedTabChanged;
			Form.dgvOrders.LoadingDataAuto -= DgvOrders_LoadingDataAuto;
			Form.dgvOrders.LoadDataAutoCompleted -= DgvOrders_LoadDataAutoCompleted;

			this.form.btnEdition.Click -= Action_EditionClick;
		}

        /// <summary>
        /// A l'ouverture
        /// </summary>
        /// <param name="Key"></param>
        protected override void Open(string Key)
        {
            base.Open(Key);

			// Récupération de la clé passée
			_key = (Key ?? "").ToInt32();
        }


        /// <summary>
        /// A l'ouverture de la fenêtre
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

			// The display unit is read in two forms: one for the unit button and one for the
			// context used to build columns.
			Form.btnSetUnit.SelectedUnit = StockContext.GetDisplayUnit(Form.Name, true);
			_stockContext.DisplayUnit = StockContext.GetDisplayUnit(Form.Name, false);

			// récupération du paramétrage de la fenêtre
			LoadFilterSettings();

			RefreshDisplay();
		}

		/// <summary>
		/// Avant fermeture de la page
		/// </summary>
		/// <returns></returns>
		protected override void BeforeClose()
		{
			base.BeforeClose();

			SaveFilterSettings();
		}

		/// <summary>
		/// A l'ouverture d'un formulaire enfant
		/// </summary>
		/// <param name="formManager"></param>
		/// <param name="managedForm"></param>
		protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormShown(formManager, managedForm);

			// Positionnement du titre
			if (managedForm is FormStockOrderManager frm)
			{
				if (false == frm.CreationMode)
				{
					if (Variables.IsModeDebugTech)
					{
						// Rappel ID de la commande
						formManager.SetTitleExtension($"ID {(this.Form.bsOrders.Current as OrderViewModel)?.Id}");
					}
				}
			}
			else if (managedForm is FormStockDeliveryManager frmLivraison)
			{
				if (Variables.IsModeDebugTech)
				{
					// Rappel ID de la commande
					formManager.SetTitleExtension($"ID iLivraison {(this.Form.bsOrders.Current as OrderViewModel)?.Id}");
				}
			}
		}

        /// <summary>
        /// Fermeture d'une fenêtre
        /// </summary>
        /// <param name="formManager"> </param>
        /// <param name="managedForm"></param>
		protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormClosed(formManager, managedForm);
            
			if (managedForm is FormStockOrderManager frm)
			{
				// A refresh is needed if the order form or any form opened from it performed an
				// action.
				if (frm.LastAction != FormStandardAction.Undefined
				    || frm.OpenFormLastAction != FormStandardAction.Undefined)
				{
					RefreshDisplay();
				}
			}
			else if (managedForm is FormStockDeliveryManager frmLivraison)
			{
				if (frmLivraison.LastAction != FormStandardAction.Undefined)
				{
					RefreshDisplay();
				}
			}
		}

		/// <summary>
		/// Après la sauvegarde des modifications
		/// </summary>
		protected override void AfterSave()
        {
			// Suppressions
            if (_ordersToDelete?.Any() == true)
            {
				try
				{
					_stockContext.StockMgrApiCaller.DeleteOrderByIds(_ordersToDelete); // suppression des lignes
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex);
				}
			}

			EnableTabs();
			UpdateOrdersFunction();
			RefreshDisplay();

			base.AfterSave();
		}

		/// <summary>
		/// Annulation des modifications
		/// </summary>
		protected override void Cancel()
		{
			Enable_BtnSave(false);
			Enable_BtnCancel(false);

			EnableTabs();
            
			UpdateOrdersFunction();
			RefreshDisplay();

			base.Cancel();
		}
		#endregion

		#region Méthodes

		/// <summary>
		/// Mise en place des colonnes des commandes
		/// </summary>
		private void BuildOrdersColumns()
		{
			BuildStockColumns.Orders(Form.dgvOrders, _stockContext.StockLevelManagement, _stockContext.IsValuationEnabled, false, false, _stockContext.DisplayUnit, true);
		}

        /// <summary>
        /// Récupération du paramétrage
        /// </summary>
        private void LoadFilterSettings()
        {
	        if (Int32.TryParse(SpConfiguration.GetAttribute(ConfigKeyOrderFilter), out var valueFilter))
	        {
		        // Only values defined in the enum are restored, so stale or edited settings fall
		        // back to the current selection.
		        if (Enum.IsDefined(typeof(OrderFilter), valueFilter))
		        {
			        Form.stockOrdersSelector.Value = (OrderFilter) valueFilter;
		        }
	        }

	        // Stored as a comma-separated list of integers, for example "1,3"; empty entries are
	        // dropped.
	        var rawValues = SpConfiguration.GetAttribute(ConfigKeyOrderStatusFilter).Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
	        // Values that do not parse become Int32.MinValue and are then rejected by the enum
	        // check below.
	        var parsedValues = rawValues.Select(value => value.ToInt32(Int32.MinValue)); // Basically just converts string.Empty to Int32.MinValue
	        var validValues = parsedValues.Where(value => Enum.IsDefined(typeof(OrderStatusFilter), value));
	        var enumValues = validValues.Select(value => (OrderStatusFilter) value);
	        var orderStatusFilters = enumValues.ToArray();
	        Form.stockOrdersStatusSelector.SetSelectedValues(orderStatusFilters);

	        // Choix de la fonction
	        if (Int32.TryParse(SpConfiguration.GetAttribute(ConfigKeyOrderProductionChangeFilter), out valueFilter))
	        {
		        if (Enum.IsDefined(typeof(OrderProductionChangeFilter), valueFilter))
		        {
			        Form.stockOrdersProductionChangeSelector.Value = (OrderProductionChangeFilter) valueFilter;
		        }
	        }
        }

        /// <summary>
        /// Enregistrement du paramétrage
        /// </summary>
        private void SaveFilterSettings()
        {
            // Writes are grouped in a mass update so the configuration is saved once at the end.
            SpConfiguration.BeginMassUpdate(); // Les sauvegardes en masse

            SpConfiguration.SetAttribute(ConfigKeyOrderFilter, ((int)Form.stockOrdersSelector.Value).ToString());
            // Saved in the same comma-separated form that LoadFilterSettings parses back.
            SpConfiguration.SetAttribute(ConfigKeyOrderStatusFilter, string.Join(",", Form.stockOrdersStatusSelector.GetSelectedValues().Select(value => ((int)value).ToString())));
	        SpConfiguration.SetAttribute(ConfigKeyOrderProductionChangeFilter, ((int) Form.stockOrdersProductionChangeSelector.Value).ToString());
			if (Param.DrawingStatus)
			{
				// Saved only when the selector was shown, matching the condition under which it is
				// restored.
				Form.projectMgrStateFilterSelector.SaveLastSelectionUser(Form.Name + "-OrdersProjectStatus-ContractVisaIdStatus", false);
			}

			SpConfiguration.EndMassUpdate(); // FIN Sauvegarde
			LocalSettingsHelper.SaveFile(); // si nécessaire, on sauvegarde les paramétrages de la fenêtre
		}

        /// <summary>
        /// Action sur l'actualisation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Action_RefreshClick(object sender, EventArgs e)
		{
            // Refresh is ignored while changes are unsaved, so pending deletions stay visible.
            if (Form.tsBtnSave.Enabled == false)
            {
                RefreshDisplay();
            }
        }

		/// <summary>
		/// Action sur bouton TEST
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Action_BtnTestClick(object sender, EventArgs e)
		{
			if (Form.tsBtnSave.Enabled == false)
			{
				ShowCertificateTest();
			}
		}

		/// <summary>
		/// Ouverture de la fenêtre de test des certificats
		/// </summary>
		private void ShowCertificateTest()
		{
			var frmTest = new Form1((IEnumerable<IViewModelObjectBase>)null, _stockContext);
			frmTest.ShowDialog();

			try
			{
				// The certificate context is created only when there are no cancellable changes.
				if (Form.tsBtnCancel.Enabled == false)
				{
					SuspendBindingNormeLinBase = true;

					new StockCertificateContext(_stockContext);
				}
			}
			finally
			{
				SuspendBindingNormeLinBase = false;
			}
		}

		/// <summary>
		/// Ouverture de l'édition des commandes sélectionnées
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Action_EditionClick(object sender, EventArgs e)
        {
            ReportContext objReportContext;

			// Contrôle de la concordance avec la base
			if (Form.tsBtnSave.Enabled)
			{
				ForceUserToSave();
			}
			
			// On peut envoyer le formulaire s'il est enregistré
			if (Form.tsBtnSave.Enabled == false)
            {
	            Function objFunction = new Function();
				objReportContext = new ReportContext();

	            objReportContext.FilterDataType = FilterDataType.StockOrder;
	            objReportContext.UserId = CurrentUser.ID;
				objReportContext.ReportModule = ValvoNia.Base.TradCombos.ReportModule.Stock;

				// On prépare les données sélectionnées
				objReportContext.AddIdListCriteria(FilterDataType.StockOrder, true, Form.dgvOrders.SelectedRow.OfType<DataGridViewRow>().Select(dgvr => ((OrderViewModel)dgvr.DataBoundItem).Id).ToArray());

                objFunction.TypeFunction = typeof(FormReportManager);
                objFunction.bModification = true;
                objFunction.Parameter = new object[] { objReportContext };

				SendRibbonDroitManager(objFunction);
            }
        }

        /// <summary>
        /// A l'ouverture de la fenêtre de gestion du suivi des livraisons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Action_OrderDeliveryClick(object sender, EventArgs e)
        {
	        // Contrôle de la concordance avec la base
	        if (Form.tsBtnCancel.Enabled)
	        {
		        ForceUserToSave();
	        }

	        // On peut envoyer le formulaire s'il est enregistré
	        if (Form.tsBtnCancel.Enabled == false)
	        {
		        var frmLivraison = new FormStockDeliveryManager(new StockDeliveryContext(_stockContext)
		        {
			        Order = (Form.bsOrders.Current as OrderViewModel).ModelObject
		        });

		        try
		        {
			        // The delivery-specific function is used when available, otherwise the
			        // window's own rights.
			        var objFunctionLivraison = _stockContext.GetDeliveryFunction();
			        if (objFunctionLivraison == null)
			        {
				        objFunctionLivraison = _stockContext.CurrentFunction;
			        }
			        frmLivraison.SetDroits(objFunctionLivraison);
			        frmLivraison.CreationMode = true;
			        frmLivraison.DisableBtnNextDbInput = true;
			        frmLivraison.Load();
			        OpenModalManagedForm(frmLivraison);
		        }
		        finally
		        {
			        frmLivraison?.Dispose();
		        }
	        }
        }

		/// <summary>
		/// Changement de statut de la commande
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Action_ChangeStatusClick(object sender, EventArgs e)
		{
			// Contrôle de la concordance avec la base
			if (Form.tsBtnSave.Enabled == false)
			{
				if (Form.spTabStrip1.SelectedTab == Form.btnLevelOrders)
				{
					ChangeSelectedOrdersStatus();
				}
			}
		}

		/// <summary>
		/// Duplication de commande
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Action_BtnCopyClick(object sender, EventArgs e)
		{
			// Contrôle de la concordance avec la base
			if (Form.tsBtnSave.Enabled == false)
			{
				if (Form.spTabStrip1.SelectedTab == Form.btnLevelOrders)
				{
					DuplicateOrder();
				}
			}
		}

		#region CmbOrder
		/// <summary>
		/// Avant d'ouvrir le popup, on vérifie les conditions pour enclencher les actions
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CmbOrder_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			var vm = Form.bsOrders.Current as OrderViewModel;

			bool blnActives = Form.tsBtnSave.Enabled;

			// Delivery is allowed only for one current order in Production, with nothing unsaved.
			Form.btnOrderDelivery.Enabled = blnActives == false
				                               && vm != null
				                               && vm.Status == OrderStatusValue.Validated
				;
			// When order approval is enabled, delivery also requires the order to be approved.
			if (_stockContext.StockOrderApprovalEnabled)
			{
				if (Form.btnOrderDelivery.Enabled)
				{
					Form.btnOrderDelivery.Enabled = Form.btnOrderDelivery.Enabled && vm?.ApprovalStatus == OrderApprovalStatus.Approved;
				}
			}

			Form.btnChangeStatus.Enabled = blnActives == false;
			// Duplication works on exactly one selected row, matching the check in DuplicateOrder.
			Form.btnCopy.Enabled = Form.dgvOrders.SelectedRow.Count == 1;
			if (_stockContext.CurrentFunction != null)
			{
				Form.btnChangeStatus.Enabled = Form.btnChangeStatus.Enabled & _stockContext.CurrentFunction.bModification;
				Form.btnCopy.Enabled = Form.btnCopy.Enabled & _stockContext.CurrentFunction.bCreation;
			}

			var objFunction = _stockContext.GetDeliveryFunction();
			if (objFunction == null)
			{
				objFunction = _stockContext.CurrentFunction;
			}
			if (objFunction != null)
			{
				// The delivery button also needs creation rights, since recording a delivery
				// creates a record.
				Form.btnOrderDelivery.Enabled = Form.btnOrderDelivery.Enabled & objFunction.bCreation;
			}
		}
		#endregion

		#region StockOrdersSelector
		/// <summary>
        /// Sur changement du type de filtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Action_StockOrdersSelectorValueChanged(object sender, EventArgs e)
		{
			ApplyOrderFilter(CurrentOrderFilter);

			Form.spTabStrip1.Refresh();
		}

		/// <summary>
		/// Sur changement du filtre de statut de commande
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Action_StockOrdersStatusSelectorValueChanged(object sender, EventArgs e)
		{
			ShowOrders();
			Form.btnLevelOrders.Refresh();
		}

		/// <summary>
		/// Sur changement du filtre de production changée
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Action_StockOrdersProductionChangeSelectorValueChanged(object sender, EventArgs e)
		{
			ShowOrders();
			Form.btnLevelOrders.Refresh();
		}

		/// <summary>
		/// Sur changement du filtre de statut des projets
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Action_ProjectMgrStateFilterSelectorValueChanged(object sender, EventArgs e)
		{
			LoadFilterData();
		}

		/// <summary>
		/// Activation ou non de la fonction avec le projet/chantier
		/// </summary>
		/// <param name="obj"></param>
		private void ApplyOrderFilter(OrderFilter obj)
		{
			// Filtre des statuts de projet actif uniquement avec le filtre par projet
			Form.projectMgrStateFilterSelector.Enabled = (obj == OrderFilter.Project);

			switch (obj)
			{
				case OrderFilter.Project:
				case OrderFilter.Contract:
				case OrderFilter.Supplier:
					// The previous selection text is cleared because the filter list is about to
					// be reloaded.
					Form.btnLevelFilter.SelectedElement = string.Empty;
					((ButtonItem)Form.btnLevelFilter).Visible = true;
					((ButtonItem)Form.btnLevelFilter).Icon = Form.stockOrdersSelector.GetCurrentIcon();
					Form.btnLevelFilter.LevelText = ((OrderFilter)Form.stockOrdersSelector.Value).GetDescription();
					Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
					BuildStockColumns.OrdersFilter(Form.dgvFilter, obj, _drawingStatusCollection);
					Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;

					if (Form.tsFilter.SelectedTab != Form.tiFilter)
					{
						Form.tsFilter.SelectedTab = Form.tiFilter;
					}
					LoadFilterData();
					break;

				default:
					((ButtonItem)Form.btnLevelFilter).Visible = false;
                    // Dropping the filter item makes the next order load unrestricted.
                    _selectedFilterItem = null;
                    if (Form.spTabStrip1.SelectedTab != Form.btnLevelOrders)
						Form.spTabStrip1.SelectedTab = Form.btnLevelOrders;

					SetStateString(string.Empty);
					RefreshDisplay();
					break;
			}
		}
		#endregion

        /// <summary>
        /// Chargement des données du filtre
        /// </summary>
        private void LoadFilterData()
		{
			Form.dgvFilter.LoadDataAuto();
        }

        /// <summary>
        /// Chargement des données en cours sélectionnées
        /// </summary>
        private void LoadOrdersData()
        {
            Form.dgvOrders.LoadDataAuto();
        }

        /// <summary>
        /// Affichage de l'onglet des commandes et chargement des données
        /// </summary>
        private void ShowOrders()
        {
            Form.btnLevelOrders.SelectedElement = string.Empty;
            Form.spTabStrip1.SelectedTab = Form.btnLevelOrders;

            LoadOrdersData();
        }

        /// <summary>
        /// Indique si un datagridview affiche une attente de chargement de données
        /// </summary>
        private bool IsLoading()
        {
            return Form.dgvFilter.EnableWaitAnim || Form.dgvOrders.EnableWaitAnim;
        }

		#region SpTabStrip1
		/// <summary>
		/// Sélection de l'onglet : code de clic
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SpTabStrip1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			RefreshDisplay();
		}
		#endregion

		#endregion

		#region Méthodes de Lecture des données

		/// <summary>
		/// Avant de charger les données sur le datagridview du filtre
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DgvFilter_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			EnableTabs();
		}

		/// <summary>
		/// Sur chargement des données du filtre.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DgvFilter_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			#region On démarre le chargement de la liste liée
            e.DataSource = GetFilterList();
			#endregion
		}

        /// <summary>
        /// Sur chargement des filtres
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void DgvFilter_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }

			if (Form.bsFilter.DataSource != null)
			{
				// Resetting the current item re-raises CurrentItemChanged so the selected filter
				// item is re-read once loading has finished.
				Form.bsFilter.ResetCurrentItem(); // Rappel l'événement du détail qui va être chargé aussi.
			}

			EnableTabs();
			RefreshStateText();
        }

        #region DgvOrders
        /// <summary>
        /// Avant de charger les données sur le datagridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvOrders_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			EnableTabs();
		}

		/// <summary>
		/// Sur chargement des données du détail
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DgvOrders_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
            e.DataSource = GetOrdersList();
		}

        /// <summary>
        /// Sur chargement du détail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void DgvOrders_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				ElnoRa.Data.MessageBox.Show(e.Error);
			}

			// Columns are rebuilt after each load because their layout depends on the display unit
			// and context settings.
			RebuildOrdersColumns();
			EnableTabs();
            RefreshStateText();
            UpdateOrdersFunction();
        }

		/// <summary>
		/// Sur demande de nouveau
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DgvOrders_ClickBtnNew(object sender, EventArgs e)
		{
			FormStockOrderManager frmPackage = null;

			try
			{
				if (Form.tsBtnCancel.Enabled)
				{
					ForceUserToSave();
				}

				if (Form.tsBtnCancel.Enabled == false)
				{
					// Binding is suspended during the modal edit and always restored in finally,
					// even if opening fails.
					SuspendBindingNormeLinBase = true;

					var context = new StockOrderContext(_stockContext);

					frmPackage = new FormStockOrderManager(_selectedFilterItem, context);

					// A new order is created with full rights regardless of the window's own
					// function.
					frmPackage.SetDroits(new Function
					{
						bCreation = true,
						bModification = true,
						bDelete = true
					});
					frmPackage.CreationMode = true;
					frmPackage.DisableBtnNextDbInput = false;
					frmPackage.Load();
					OpenModalManagedForm(frmPackage);
				}
			}
			finally
			{
				frmPackage?.Dispose();

				SuspendBindingNormeLinBase = false;
			}
		}

		/// <summary>
		/// Sur double clic d'une commande
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DgvOrders_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			EditCurrentOrder();
		}

		/// <summary>
		/// Avant suppression d'une commande (confirmation sur l'écran puis marqué en sauvegardable)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DgvOrders_BeforeDelete(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The pending-delete set is reset only when nothing is awaiting save, so several
			// deletions before one save accumulate in the same set.
			if (Form.tsBtnSave.Enabled == false || _ordersToDelete == null)
			{
				_ordersToDelete = new HashSet<int>();
			}

			var sTradCaption = Traduction.TradWord("Attention à la suppression !");

			var hsOrdersToDelete = new HashSet<int>();
			if (Form.dgvOrders.SelectedRow.Count > 0)
			{
				foreach (DataGridViewRow dgvr in Form.dgvOrders.SelectedRow)
				{
					if (dgvr.DataBoundItem is OrderViewModel vm)
					{
						// A single closed order cancels the whole deletion, even if other selected
						// orders could have been deleted, and the loop stops at the first one.
						if (vm.Status == OrderStatusValue.Closed)
						{
							var sTrad = string.Format(Traduction.TradWord("Une commande au statut {0} ne peut pas être supprimée."), vm.Status.GetTrad());
							MessageBox.Show(vm.Number + " : " + sTrad, sTradCaption, ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OK);
							e.Cancel = true;
							break;
						}
						else
						{
							hsOrdersToDelete.Add(vm.Id);
						}
					}
				}
			}

			if (e.Cancel == false)
			{
				if (hsOrdersToDelete.Any())
				{
					foreach (var id in hsOrdersToDelete)
					{
						_ordersToDelete.Add(id);
					}

					// Deleted orders are only marked here; the API call happens in AfterSave, so
					// the grid, filters and tabs stay locked until the user saves or cancels.
					Enable_BtnSave(true); // les données ont été modifiés
					Enable_BtnCancel(true);
					EnableFilters(false);
					EnableTabs();
					// Creation is forced off while deletions are pending, so no new order can be
					// opened on top of unsaved deletions.
					UpdateOrdersFunction(false);
				}
			}
		}
		#endregion

		/// <summary>
		/// Rafraichissement de l'affichage
		/// </summary>
		private void RefreshDisplay()
        {
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
            {
                LoadFilterData();
            }
            else
            {
                if (Form.spTabStrip1.SelectedTab == Form.btnLevelOrders)
                {
                    LoadOrdersData();
                }
            }
        }

		/// <summary>
		/// Rafraichissement de nombre obtenu
		/// </summary>
		private void RefreshStateText()
		{
			string sUnite = ValvoNia.Base.Traduction.TradWord("articles");
			string sTexte = string.Empty;

			// The unit word follows the filter type; the minimum-stock filter keeps the default
			// word.
			switch (CurrentOrderFilter)
			{
				case OrderFilter.None:
					sUnite = ValvoNia.Base.Traduction.TradWord("commandes");
					break;

				case OrderFilter.Project:
					sUnite = ValvoNia.Base.Traduction.TradWord("Affaires");
					break;

				case OrderFilter.Contract:
					sUnite = ValvoNia.Base.Traduction.TradWord("Fournisseurs");
					break;
			}

			//Gestion du texte bas de fenêtre sur l'écran
			if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
			{
				sTexte = string.Format("{0} {1} sélectionnés", Form.bsFilter.Count, sUnite);
			}
			else
			{
				//Nombre de commandes
				sTexte = string.Format("{0} {1} sélectionnés", Form.bsOrders.Count, sUnite);
			}

			SetStateString(sTexte);
        }

        /// <summary> 
        /// Activation des onglets et des filtres
        /// </summary>
        private void EnableTabs()
        {
			// Tabs and filters are usable only when neither grid is loading and no unsaved change
			// is pending.
			bool blnEnable = IsLoading() == false && Form.tsBtnSave.Enabled == false;
			// Run through the form's invoke helper because load events may be raised off the UI
			// thread.
			Form.InvokeMethod(delegate ()
			{
				Form.spTabStrip1.Enabled = blnEnable;
				// Dans les onglets principaux : disponible si le chargement est terminé
				RibbonToolPanel.TabEnabled = blnEnable;
				Form.stockOrdersSelector.Enabled = blnEnable;
				EnableFilters(blnEnable);
			});
        }

        /// <summary>
        /// Activation des filtres
        /// </summary>
        /// <param name="filter"></param>
        private void EnableFilters(bool filter = true)
		{
			// Status and production-change filters apply only to the orders tab, so they are
			// disabled on the filter tab even when filters are enabled.
			Form.stockOrdersStatusSelector.Enabled = filter && Form.spTabStrip1.SelectedTab == Form.btnLevelOrders;
			Form.stockOrdersProductionChangeSelector.Enabled = filter && Form.spTabStrip1.SelectedTab == Form.btnLevelOrders;
			Form.stockOrdersSelector.Enabled = filter;
		}
		#endregion

		#region Méthodes Données
		/// <summary>
		/// Retourne la liste du filtre sélectionné
		/// </summary>
		/// <returns></returns>
		private ISortableBindingList GetFilterList()
        {
            ISortableBindingList bradavanReturn = null;

			switch (CurrentOrderFilter)
			{
				case OrderFilter.Project:
					bradavanReturn = GetProjectsList();
					break;

				case OrderFilter.Contract:
					bradavanReturn = GetContractsList();
					break;

				case OrderFilter.Supplier:
					bradavanReturn = GetSuppliersList();
					break;
			}

			return bradavanReturn;
		}

		/// <summary>
		/// Retourne la liste des contrats
		/// </summary>
		/// <returns></returns>
		private ISortableBindingList GetContractsList()
		{
			ISortableBindingList bradavanReturn = null;

			try
			{
				bradavanReturn = ContractViewModelList.ToViewModelObjectList(_stockContext.StockMgrApiCaller.GetContractsList(_key, ContractExpandMode.None), false);
			}
			catch (ApiException exApi)
			{
				// A NotFound answer is treated as an empty result and shown to no one; every other
				// error is displayed and an empty list is returned.
				if (exApi.StatusCode != System.Net.HttpStatusCode.NotFound)
				{
					MessageBox.Show(exApi);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}

			// An empty list is always returned instead of null, so the grid binding never receives
			// null.
			return bradavanReturn ?? new ContractViewModelList(false);
		}

		/// <summary>
		/// Retourne la liste des projets
		/// </summary>
		/// <returns></returns>
		private ISortableBindingList GetProjectsList()
		{
			ISortableBindingList bradavanReturn = null;
            ProjectStatusFilter projectStatusFilter;

			try
			{
				// When the project status selector is hidden (no drawing status, or active-only
				// stock), archived projects are included.
				if (Form.projectMgrStateFilterSelector.Visible)
				{
					projectStatusFilter = Form.projectMgrStateFilterSelector.GetSelectedValues().ToProjectStatusFilter();
				}
				else
				{
					projectStatusFilter = ProjectStatusFilter.All;
				}

				bradavanReturn = ProjectViewModelList.ToViewModelObjectList(_stockContext.StockMgrApiCaller.GetProjectsList(_key, projectStatusFilter), false);
			}
			catch (ApiException exApi)
			{
				if (exApi.StatusCode != System.Net.HttpStatusCode.NotFound)
				{
					MessageBox.Show(exApi);
				}
			}
            catch (Exception ex)
            {
		        MessageBox.Show(ex);
			}
            
			// Same rule as the other lists: never null, empty on NotFound or error.
			return bradavanReturn ?? new ProjectViewModelList(false);
		}

		/// <summary>
		/// Retourne la liste des fournisseurs
		/// </summary>
		/// <returns>Les fournisseurs</returns>
		private ISortableBindingList GetSuppliersList()
		{
			ISortableBindingList bradavanReturn = null;

			try
			{
				bradavanReturn = SupplierViewModelList.ToViewModelObjectList(_stockContext.StockMgrApiCaller.GetSuppliersList(_key), false);
			}
			catch (ApiException exApi)
			{
				if (exApi.StatusCode != System.Net.HttpStatusCode.NotFound)
				{
					MessageBox.Show(exApi);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}
			
			return bradavanReturn ?? new SupplierViewModelList(false);
		}

        /// <summary>
        /// Retourne la liste des commandes en fonction du filtre sélectionné
        /// </summary>
        /// <returns></returns>
		private ISortableBindingList GetOrdersList()
		{
			ISortableBindingList bradavanReturn = null;

			int contractId = -1;
			int projectId = -1;
			int supplierId = -1;

			OrderStatusFilter objOrderStatusFilter;
			OrderProductionChangeFilter objOrderProductionChangeFilter;

			try
			{
				// Without a selected filter item all three ids stay -1, which the API receives as
				// "no restriction" for that criterion.
				if (_selectedFilterItem != null)
				{
					switch (CurrentOrderFilter)
					{
						case OrderFilter.Project:
							projectId = _selectedFilterItem.Id;
							break;

						case OrderFilter.Contract:
							contractId = _selectedFilterItem.Id;
							break;

						case OrderFilter.Supplier:
							supplierId = _selectedFilterItem.Id;
							break;
					}
				}

				objOrderProductionChangeFilter = Form.stockOrdersProductionChangeSelector.Value;

				// Multiple selected statuses are merged into one combined filter value for the API
				// call.
				objOrderStatusFilter = Form.stockOrdersStatusSelector.GetCombinedValue();
				bradavanReturn = OrderViewModelList.ToViewModelObjectList(_stockContext.StockMgrApiCaller.GetOrdersList(_key, contractId, projectId, supplierId, objOrderStatusFilter, objOrderProductionChangeFilter, OrderExpandMode.All), false);
            }
            catch (ApiException exApi)
            {
				if (exApi.StatusCode != System.Net.HttpStatusCode.NotFound)
				{
					MessageBox.Show(exApi);
				}
			}
            catch (Exception ex)
            {
				MessageBox.Show(ex);
            }

			return bradavanReturn ?? new OrderViewModelList(false);
		}

		/// <summary>
		/// Sélection du filtre sur lequel on filtre les commandes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BsFilter_CurrentItemChanged(object sender, EventArgs e)
		{
			IViewModelObjectBase vLine;
			// During a load the binding source may change current item repeatedly, so the
			// selection is not taken as the filter item and only the displayed text is cleared.
			if (IsLoading() == false)
			{
				vLine = Form.bsFilter.Current as IViewModelObjectBase;
				if (vLine != null && vLine.Id != -1)
				{
					Form.btnLevelFilter.SelectedElement = vLine.DisplayName;

					_selectedFilterNames = new List<string>() { vLine.DisplayName };
					_selectedFilterItem = vLine;
				}
				else
				{
					_selectedFilterItem = null;
					Form.btnLevelFilter.SelectedElement = String.Empty;
				}
			}
			else
			{
				Form.btnLevelFilter.SelectedElement = String.Empty;
			}

			Form.btnLevelOrders.SelectedElement = string.Empty;
			EnableFilters(true);
			RefreshStateText();
		}

		/// <summary>
		/// Sélection de la commande
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BsOrders_CurrentItemChanged(object sender, EventArgs e)
		{
		}
		#endregion

		#region Gestion disponibilité des composants
		/// <summary>
		/// Ouverture de la commande courante si possible
		/// </summary>
		private void EditCurrentOrder()
		{
			if (Form.dgvOrders.CurrentRow != null)
			{
				// Opening is blocked while changes are pending or while the grid is in edit mode.
				if (Form.tsBtnSave.Enabled == false && Form.dgvOrders.EditGrid == false)
				{
					OpenOrder();
				}
			}
		}

		/// <summary>
		/// Ouverture de la commande en saisie
		/// </summary>
		private void OpenOrder()
		{
			FormStockOrderManager objFrmPackage = null;
			try
			{
				if (Form.tsBtnCancel.Enabled)
				{
					ForceUserToSave();
				}

				if (Form.tsBtnCancel.Enabled == false)
				{
					SuspendBindingNormeLinBase = true;

					var context = new StockOrderContext(_stockContext)
					{
						Order = (Form.bsOrders.Current as OrderViewModel).ModelObject
					};

					objFrmPackage = new FormStockOrderManager(_selectedFilterItem, context);

					if (_stockContext.CurrentFunction != null)
					{
						objFrmPackage.SetDroits(_stockContext.CurrentFunction);
					}
					objFrmPackage.CreationMode = false;
					objFrmPackage.DisableBtnNextDbInput = true;
					objFrmPackage.Load();
					OpenModalManagedForm(objFrmPackage);
				}
			}
			finally
			{
				objFrmPackage?.Dispose();

				SuspendBindingNormeLinBase = false;
			}
		}

		/// <summary>
		/// Mise à jour des droits du tableau des commandes
		/// </summary>
		/// <param name="creation">Forçage du droit de création</param>
		/// <param name="delete">Forçage du droit de suppression</param>
		private void UpdateOrdersFunction(bool? creation = null, bool? delete = null)
		{
			var selectedStatus = Form.stockOrdersStatusSelector.GetSelectedValues();
			var objFunction = BuildStockColumns.GetOrdersFunction(false);

			// Creation is only allowed when the status filter includes Open or Production, since a
			// new order would otherwise not appear in the current list.
			objFunction.bCreation &= selectedStatus.Contains(OrderStatusFilter.Pending) || selectedStatus.Contains(OrderStatusFilter.Validated);
			// Deletion is re-enabled here and then narrowed by the forced value and by the current
			// function's rights, in that order.
			objFunction.bDelete = true;

			if (creation.HasValue)
			{
				objFunction.bCreation = creation.Value;
			}

			if (delete.HasValue)
			{
				objFunction.bDelete = delete.Value;
			}

			// The context's rights are applied last with AND, so a forced true can never grant
			// more than the user's function allows.
			if (_stockContext.CurrentFunction != null)
			{
				objFunction.bCreation &= _stockContext.CurrentFunction.bCreation;
				objFunction.bModification &= _stockContext.CurrentFunction.bModification;
				objFunction.bDelete &= _stockContext.CurrentFunction.bDelete;
			}

			Form.dgvOrders.Function = objFunction;
		}

		#endregion

		#region Boutons d'unité d'affichage

		/// <summary>
		/// Sélection d'une autre unité d'affichage
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnSetUnit_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only the selected unit property matters; other property notifications are ignored.
			if (e.PropertyName == "SelectedUnit")
			{
				StockContext.SetDisplayUnit(Form.Name, Form.btnSetUnit.SelectedUnit);
				_stockContext.DisplayUnit = StockContext.GetDisplayUnit(Form.Name, false);

				RebuildOrdersColumns();
			}
		}

		/// <summary>
		/// Rechargement des colonnes en fonction de l'unité d'affichage
		/// </summary>
		private void RebuildOrdersColumns()
		{
			// Columns are cleared first so building them again does not add duplicates.
			Form.dgvOrders.Columns.Clear();
			BuildOrdersColumns();
		}
        #endregion

		#region Changement de statut de la commande

		/// <summary>
		/// Changement de statut des commandes sélectionnées
		/// </summary>
		private void ChangeSelectedOrdersStatus()
		{
			if (Form.dgvOrders.SelectedRow.Count > 0)
			{
				var sTradCaption = Traduction.TradWord("Changement de statut");

				// The status list offered depends on the highest status among selected orders: if
				// any one is in Production, the choices for Production apply to all.
				OrderStatusValue objStatusMaximum = OrderStatusValue.Pending;
				var hsSelectedRows = new HashSet<int>();

				var selection = Form.dgvOrders.SelectedRow.OfType<DataGridViewRow>().Select(row => row.DataBoundItem as OrderViewModel);

				foreach (var objViewModel in selection)
				{
					// Closed orders and rows not bound to an order view model are silently left
					// out of the status change.
					if (objViewModel != null && objViewModel.Status != OrderStatusValue.Closed)
					{
						if (objViewModel.Status == OrderStatusValue.Validated)
						{
							objStatusMaximum = OrderStatusValue.Validated;
						}

						hsSelectedRows.Add(objViewModel.Id);
					}
				}

				// Nothing happens when every selected order is closed, so no dialog is shown for
				// an empty selection.
				if (hsSelectedRows.Any())
				{
					var bradavanStatusChangeAvailable = OrderStatusCollection.GetForOrder(objStatusMaximum);
					var objBradavanStatus = new TradComboList<TradComboListItem>();
					foreach (OrderStatus objItem in bradavanStatusChangeAvailable)
					{
						objBradavanStatus.Add(objItem);
					}
					StockChangeStatusContext objStockChangeStatusContext = new StockChangeStatusContext(_stockContext, objBradavanStatus)
					{
						ShowEmployee = true,
						ShowDateTime = true
					};

					var objFrmStockChangeStatus = new FormStockChangeStatusDialogManager(objStockChangeStatusContext);

					try
					{
						objFrmStockChangeStatus.Load();

						if (objFrmStockChangeStatus.ShowDialog() == DialogResult.OK)
						{
							var sTrad = Traduction.TradWord("Voulez-vous passer les commandes sélectionnées au statut {0} ?");
							if (MessageBox.Show(string.Format(sTrad, objStockChangeStatusContext.SelectedStatut.TradText), sTradCaption, ValvoNia.Base.Enums.SP_Message_Image.Question,
								MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								var objStatusValueTarget = objStockChangeStatusContext.SelectedStatut.Value.ToEnumType<OrderStatusValue>();

								try
								{
									_stockContext.StockMgrApiCaller.UpdateOrderStatus(hsSelectedRows, objStatusValueTarget,
										objStockChangeStatusContext.SelectedDateTime ?? DateTime.Now, objStockChangeStatusContext.SelectedEmployeeId);
								}
								catch (Exception ex)
								{
									MessageBox.Show(ex);
								}

								// The display is refreshed even after a failed update, so partial
								// server changes are shown.
								RefreshDisplay();
							}
						}
					}
					finally
					{
						objFrmStockChangeStatus?.Dispose();
					}
				}
			}
		}
        #endregion


		#region Duplication de commande
		/// <summary>
		/// Dupliquer la commande sélectionnée
		/// </summary>
		private void DuplicateOrder()
		{
			if (Form.dgvOrders.SelectedRow.Count == 1)
			{
				if (Form.dgvOrders.SelectedRow[0].DataBoundItem is OrderViewModel objViewModelStock)
				{
					string newNumber = null;
					int? newSupplierId = null;

					var context = new StockOrderContext(_stockContext)
					{
						Order = objViewModelStock.ModelObject
					};

					using (var frm = new FormStockCopyOrderDialogManager(context))
					{
						frm.Load();

						// Cancelling the copy dialog leaves without calling the API or refreshing.
						if (frm.ShowDialog() != DialogResult.OK)
						{
							return;
						}

						// On récupère le numéro choisi.
						newNumber = frm.NewNumber;
						newSupplierId = frm.SupplierId;
					}

					try
					{
						_stockContext.StockMgrApiCaller.DuplicateOrder(objViewModelStock.Id, newNumber, newSupplierId,
							_stockContext.DefaultEmployee?.Id);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex);
					}

					// Refresh runs whether or not the duplication succeeded.
					RefreshDisplay();
				}
			}
		}
		#endregion
	}
}
