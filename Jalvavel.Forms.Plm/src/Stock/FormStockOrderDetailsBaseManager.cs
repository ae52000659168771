using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Interface standard de gestion du form de gestion des détails d'une commande/devis.
    /// </summary>
    public abstract class FormStockOrderDetailsBaseManager : FormStandardForApiManager<FormStockOrderDetails>
    {
        #region Fields & properties

        private OrderDetailViewModelList _orderDetailViewModelList;
        private readonly BackendApiCallerStockMgr _backendApiCaller;

        private int _orderId = -1;
        private bool _isCancel;
        private readonly IOrderTotalsUpdate _ordertotalsUpdate;
        private Contexts.StockOrderContext _stockOrderContext;
        private bool _isPasteOrDeleteRow;
        private bool _isClearable;


        public FormStandardAction OpenFormLastAction { get; protected set; }

        #endregion


        #region Constructors

        /// <summary>
        /// Constructeur à partir d'un contexte.
        /// </summary>
        /// <param name="stockOrderContext"></param>
        /// <param name="ordertotalsUpdate"></param>
        internal FormStockOrderDetailsBaseManager(Contexts.StockOrderContext stockOrderContext, IOrderTotalsUpdate ordertotalsUpdate)
        {
            _stockOrderContext = stockOrderContext;
			// The order id is captured once; every later load and save targets this order.
			_orderId = stockOrderContext.Order.Id;

			// Columns are built before the employee controls are reset, and
			// SetEmployeeStockControl then rebuilds them in standard mode.
			BuildColumns();

            // The caller is created with no contributor role and reused for every backend call
            // from this screen.
            _backendApiCaller = _backendApiCaller ?? new BackendApiCallerStockMgr(PlmContext, ContributorRole.None);
            _ordertotalsUpdate = ordertotalsUpdate;

            // Row deletion goes through the grid bar, not the standard delete button.
            DisableBtnDelete = true;

            SetFirstControl(Form.dgvDetails);
            SetCle1(stockOrderContext.Order.Number);

            OpenFormLastAction = FormStandardAction.Undefined;

            SetEmployeeStockControl();
        }

        #endregion

        #region Events handlers

        /// <summary>
        /// Début du chargement des données
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Detaching before the reload keeps the rebuilt list from firing change events that
            // would enable the save buttons.
            if (_orderDetailViewModelList != null)
                _orderDetailViewModelList.ListChanged -= OnChangedItemOrderDetailsViewModel;

            EnableGeneralTab();
        }

        /// <summary>
        /// Chargement des données
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = GetOrderDetailsSortableBindingList();
        }

        /// <summary>
        /// Fin du chargement des données
        /// </summary>
        private void OnLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
                ElnoRa.Data.MessageBox.Show(e.Error);

            else
                _orderDetailViewModelList = e.DataSource as OrderDetailViewModelList;

            if (Form.bsOrderDetails.DataSource != null)
                Form.bsOrderDetails.ResetCurrentItem();

            // The handler is attached only after loading, so a fresh load alone leaves the save
            // buttons off.
            if (_orderDetailViewModelList != null)
                _orderDetailViewModelList.ListChanged += OnChangedItemOrderDetailsViewModel;

            EnableGeneralTab();
            DisplayStateString();

            // The cancel flag lasts for exactly one reload.
            if (_isCancel)
                _isCancel = false;

            if (_ordertotalsUpdate != null)
            {
                // Totals are recomputed only after an import changed the lines; the flag is reset
                // first so later reloads do not push totals again.
                if (_isPasteOrDeleteRow)
                {
                    _isPasteOrDeleteRow = false;

                    double totalWeight = _orderDetailViewModelList.Sum(odt => odt.Weight);
                    _ordertotalsUpdate.UpdateTotalWeight(totalWeight);

                    double totalAmount = _orderDetailViewModelList.Sum(odt => odt.Amount);
                    _ordertotalsUpdate.UpdateTotalAmount(totalAmount);
                }
            }
        }

        /// <summary>
        /// Au double clic sur une ligne de la grille, affiche la fiche d'édition de la ligne pour modification
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // double clic dans la grid pour avoir la fiche d'édition, hors mode solde
            if (!_isClearable)
                OpenOrderDetailEdit(false);
        }

        /// <summary>
        /// Click sur le bouton d'ajout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickBtnNew(object sender, EventArgs e)
        {
            OpenOrderDetailEdit(true);
        }

        /// <summary>
        /// Modification des données de la liste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangedItemOrderDetailsViewModel(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemDeleted:
                case ListChangedType.ItemMoved:
                    EnableSaveButtons();
                    break;
            }
        }

        /// <summary>
        /// Event lors du changement de fiche dans la grille
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCurrentItemChanged(object sender, EventArgs e)
        {
            EnableGeneralTab();
        }

        /// <summary>
        /// Click sur le bouton d'import de demande d'achat.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnImportClick(object sender, EventArgs e)
        {
            // On force à sauvegarder s'il y a une modification
            if (Form.tsBtnCancel.Enabled)
                ForceUserToSave();

            // On peut lancer cette fenêtre que s'il n'y a pas de modifs
            if (Form.tsBtnCancel.Enabled) return;

            using (var form = new FormStockPurchaseRequestImportManager(_stockOrderContext))
            {
                // Droits utilisationrs sur lesquels on doit se caler
                form.SetDroits(new Function { bCreation = true, bModification = true, bDelete = true });

                // Formulaire en validation seulement
                form.CreationMode = false;

                // On bloque pour l'instant les saisies à suivre
                form.DisableBtnNextDbInput = true;

                // The import window is modal so the user cannot edit this grid while it writes to
                // the database.
                form.Load();

                // Ouverture de la fenêtre sans bouton next et orientation
                // Modal form car on travaille sur la db. Donc situation de concurrence 
                // si l'utilisateur réalise des saisies sur le form courant
                OpenModalManagedForm(form, null, true);
            }
        }


        /// <summary>
        /// Click sur le bouton de solde des lignes de la commande
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnSetAsClearedClick(object sender, EventArgs e)
        {
            // Clearing mode: the grid becomes a selection list and the employee picker appears,
            // prefilled with the context's default employee.
            _isClearable = true;

            Form.lblEmployee.Visible = true;
            Form.stbcEmployee.Visible = true;

            if (_stockOrderContext.DefaultEmployee != null)
                Form.stbcEmployee.SelectedEntity = new EmployeeViewModel(_stockOrderContext.DefaultEmployee);

            BuildColumns();
            // Enables the save buttons right away so the user can confirm the clear without
            // changing a cell.
            EnableSaveButtons();
        }

        /// <summary>
        /// Liste des employés proposés pour le solde des lignes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStbcEmployeeEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            List<IEmployeeDto> employees = _stockOrderContext.StockMgrApiCaller.GetEmployeesList(CpyId, null, null, EmployeeFilter.Present);
            e.Entities = EmployeeViewModelList.ToViewModelObjectList(employees, false);
        }


        /// <summary>
        /// Cancel
        /// </summary>
        /// <param name="e"></param>
        protected override void BeforeCancel(CancelEventArgs e)
        {
            base.BeforeCancel(e);
            _isCancel = true;
        }

        /// <summary>
        /// Lors des contrôles avant sauvegarde
        /// </summary>
        /// <param name="e">Paramètres</param>
        protected override void BeforeSave(CancelEventArgs e)
        {
            // Clearing mode requires a chosen employee when the mandatory-field check demands it,
            // at least one selected line, and an explicit confirmation; any failure cancels the
            // save.
            if (_isClearable)
            {
                string sCaption = Traduction.TradWord(Form.Title);

                champObligatoire.Verify(true);
                e.Cancel = champObligatoire.ErrorProvider.HasError;

                if (!e.Cancel)
                {
                    // Reached only when the mandatory check passed, so the list is loaded at this
                    // point.
                    if (!_orderDetailViewModelList.Any(odt => odt.Selected))
                    {
                        ElnoRa.MessageBox.Show(Traduction.TradWord("Sélectionner au moins une ligne"), sCaption, SP_Message_Image.Exclamation, MessageBoxButtons.OK);
                        e.Cancel = true;
                    }
                }

                if (!e.Cancel && ElnoRa.MessageBox.Show(Traduction.TradWord("Etes-vous sûr des modifications ?"), sCaption, SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.No)
                    e.Cancel = true;
            }

            base.BeforeSave(e);
        }

        /// <summary>
        /// Lors de l'annulation des modifications
        /// </summary>
        protected override void DoCancel()
        {
            base.DoCancel();

            // Cancelling leaves clearing mode and reloads the lines as described in
            // GetOrderDetailsSortableBindingList.
            SetEmployeeStockControl();
            LoadDetails();
        }

        /// <summary>
        /// Lors de la sauvegarde dans la db
        /// </summary>
        protected override bool DoSave()
        {
            double totalWeight;

            if (_isClearable)
            {
                EmployeeViewModel employee = Form.stbcEmployee.SelectedEntity as EmployeeViewModel;

                // MAJ
                var clearOrderDetailsRowedResult = _backendApiCaller.ClearOrderDetails(_orderId, _orderDetailViewModelList.Where(odt => odt.Selected).Select(odt => odt.Id).ToArray(), employee?.Id);

                // Si la commande est entièrement soldée, elle passe à l'état soldé
                if (clearOrderDetailsRowedResult.OrderCleared && _stockOrderContext.Order.Status != OrderStatusValue.Closed)
                {
                    _stockOrderContext.Order.Status = OrderStatusValue.Closed;
                    _ordertotalsUpdate.RefreshOrderFromDetails();
                }

                // Rechargement de toutes les lignes de la commande pour mise à jour affichage
                LoadDetails();
            }
            else
            {
                OrderDetailDtoList newOrderDetails = _backendApiCaller.SaveOrderDetails(_stockOrderContext.CompanyId, _orderId,
                    new OrderDetailDtoList(_orderDetailViewModelList.ToModelList().OfType<OrderDetailDto>()));
                if (newOrderDetails != null)
                {
                    // Totals are rebuilt from the values returned by the backend, not from what
                    // was typed, so computed weight and amount win; with an empty result both stay
                    // at zero and are still pushed to the order.
                    totalWeight = 0;
                    double totalAmount = 0;
                    if (newOrderDetails.Count > 0)
                    {
                        foreach (var orderDetailViewModel in _orderDetailViewModelList)
                        {
                            // Backend numbers may come back negative after a deletion, so the
                            // match uses the absolute value; a view model line with no match
                            // counts its own weight and amount in the totals.
                            OrderDetailDto newOrderDetail = newOrderDetails.FirstOrDefault(r => Math.Abs(r.OrderDetailNumber) == orderDetailViewModel.OrderDetailNumber); // tolerance apres suppression
                            if (newOrderDetail == null)
                            {
                                totalWeight += orderDetailViewModel.Weight;
                                totalAmount += orderDetailViewModel.Amount;
                                continue;
                            }
                            // Only lines not yet stored (Id zero or negative) take the identifier
                            // assigned by the backend; existing lines keep theirs.
                            if (orderDetailViewModel.Id <= 0)
                            {
                                if (newOrderDetail != null)
                                    orderDetailViewModel.SetId(newOrderDetail.Id);
                            }

                            orderDetailViewModel.ModelObject.OrderDetailProjects = newOrderDetail.OrderDetailProjects ?? new OrderDetailProjectDtoList();

                            orderDetailViewModel.Weight = newOrderDetail.Weight.ToDoubleEx();
                            totalWeight += orderDetailViewModel.Weight;

                            orderDetailViewModel.AdditionalCost = newOrderDetail.AdditionalCost.ToDoubleEx();

                            orderDetailViewModel.Amount = newOrderDetail.Amount.ToDoubleEx();
                            totalAmount += orderDetailViewModel.Amount;
                        }
                    }


                    // Records how many lines are now persisted, which the cancel path uses to
                    // decide whether reloading from the backend is needed.
                    _orderDetailViewModelList.InitialItemCount = newOrderDetails.Count;
                    if (_ordertotalsUpdate != null)
                    {
                        _ordertotalsUpdate.UpdateTotalWeight(totalWeight);
                        _ordertotalsUpdate.UpdateTotalAmount(totalAmount);
                    }
                }
            }
            // Every save, clear or not, drops back to standard mode and hides the employee picker.
            SetEmployeeStockControl();
            return base.DoSave();
        }

        /// <summary>
        /// Lors de l'affichage du form
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // The user's modification right overrides the state set in Load;
            // OnSaveButtonEnabledChanged can change it again later.
            if (_stockOrderContext.CurrentFunction != null)
            {
                Form.btnImport.Enabled = _stockOrderContext.CurrentFunction.bModification;
                Form.btnSetAsCleared.Enabled = _stockOrderContext.CurrentFunction.bModification;
            }

            LoadDetails();
        }

        /// <summary>
        /// Lors de l'ouverture d'un form pour lui passer des param en plus
        /// </summary>
        /// <param name="formManager">Form manager</param>
        /// <param name="managedForm">Le managedForm (généralement de type FormManager) à initialiser avec les options requises.</param>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            if (managedForm is FormStockPurchaseRequestImportManager)
            {
                var formPurchaseRequestImportManager = (FormStockPurchaseRequestImportManager)managedForm;

                if (Variables.IsModeDebugTech)
                {
                    formManager.SetTitleExtension(string.Format("Order id : {0}", _orderId));
                }
            }
        }

        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            // Only an import that actually did something triggers a reload and the totals refresh
            // in OnLoadDataAutoCompleted.
            if (managedForm is FormStockPurchaseRequestImportManager formPurchaseRequestImportManager && formPurchaseRequestImportManager.LastAction != FormStandardAction.Undefined)
            {
                LoadDetails();
                // Set after LoadDetails so the totals are recomputed when that load completes.
                _isPasteOrDeleteRow = true;
                OpenFormLastAction = formPurchaseRequestImportManager.LastAction;
            }
        }


        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dgvDetails.LoadDataAutoCompleted += OnLoadDataAutoCompleted;
            Form.dgvDetails.CellDoubleClick += OnCellDoubleClick;
            Form.dgvDetails.LoadingDataAuto += OnLoadingDataAuto;
            Form.stbcEmployee.EntitiesListRequired += OnStbcEmployeeEntitiesListRequired;
            Form.btnImport.Click += OnBtnImportClick;
            Form.dgvDetails.BeginLoadDataAuto += OnBeginLoadDataAuto;
            Form.bsOrderDetails.CurrentItemChanged += OnCurrentItemChanged;
            Form.dgvDetails.ClickBtnNew += OnClickBtnNew;
            Form.btnSetAsCleared.Click += OnBtnSetAsClearedClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvDetails.BeginLoadDataAuto -= OnBeginLoadDataAuto;
            Form.dgvDetails.LoadingDataAuto -= OnLoadingDataAuto;
            Form.dgvDetails.ClickBtnNew -= OnClickBtnNew;
            Form.btnSetAsCleared.Click -= OnBtnSetAsClearedClick;
            Form.dgvDetails.LoadDataAutoCompleted -= OnLoadDataAutoCompleted;
            Form.dgvDetails.CellDoubleClick -= OnCellDoubleClick;
            Form.btnImport.Click -= OnBtnImportClick;
            Form.stbcEmployee.EntitiesListRequired -= OnStbcEmployeeEntitiesListRequired;
            Form.bsOrderDetails.CurrentItemChanged -= OnCurrentItemChanged;
        }

        protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            // Liste des numéros de commande
            IOrderDto orderDto = (_stockOrderContext != null) ? _stockOrderContext.Order : _backendApiCaller.GetOrderByNumber(CpyId, Form.ecCle1.Text);

            return (orderDto != null) ? OrderViewModelList.ToViewModelObjectList(new List<IOrderDto> { orderDto }, false) : new OrderViewModelList(false);
        }


        protected override void OnSaveButtonEnabledChanged()
        {
            base.OnSaveButtonEnabledChanged();

            // Import and clear are only offered with no pending edits and on an order that is not
            // closed, so the two actions never run on unsaved lines.
            bool isLinesClearAll = !IsSaveButtonEnabled() && _stockOrderContext.Order.Status != OrderStatusValue.Closed;

            Form.btnImport.Enabled = isLinesClearAll;
            Form.btnSetAsCleared.Enabled = isLinesClearAll;
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Chargement du form
        /// </summary>
        public override void Load()
        {
            base.Load();

            // A new order has no stored lines to import into or clear, so both actions start
            // disabled.
            Form.btnImport.Enabled = !CreationMode && _stockOrderContext.Order.Status != OrderStatusValue.Closed;
            Form.btnSetAsCleared.Enabled = !CreationMode && _stockOrderContext.Order.Status != OrderStatusValue.Closed;
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Lance le rechargement des lignes de la grille
        /// </summary>
        private void LoadDetails()
        {
            Form.dgvDetails.LoadDataAuto();
        }

        /// <summary>
        /// Récupère les données des détails de la commande sous forme de viewmodel en sortie
        /// </summary>
        /// <returns></returns>
        private ISortableBindingList GetOrderDetailsSortableBindingList()
        {
            IEnumerable<IOrderDetailDto> orderDetails = null;

            // A cancel that follows an initial load with no saved lines skips the backend call, so
            // the grid is rebuilt empty instead of reloading; otherwise the order is fetched again
            // with its details.
            if (!_isCancel || _orderDetailViewModelList == null || _orderDetailViewModelList.InitialItemCount > 0)
            {
                var detailExpand = OrderDetailExpandMode.Product | OrderDetailExpandMode.OrderDetailProjects | OrderDetailExpandMode.Project;
                StockArticleExpandMode stockArticleExpandMode = Param.UniteDefaut ? StockArticleExpandMode.None : StockArticleExpandMode.EqualityProfile;

                IOrderDto orderDto = _backendApiCaller.GetOrder(_orderId, OrderExpandMode.Details, detailExpand, stockArticleExpandMode: stockArticleExpandMode);
                orderDetails = orderDto?.Details?.OfType<IOrderDetailDto>();
            }

            return OrderDetailViewModelList.ToViewModelObjectList(_orderId, orderDetails,
                Form.dgvDetails.Function, _stockOrderContext.IsValuationEnabled, _stockOrderContext.DisplayUnit);
        }

        /// <summary>
        /// la chaine d'état de la fiche
        /// </summary>
        private void DisplayStateString()
        {
            string sActiveSelectRow = Traduction.TradWord("Sélection active");
            string state;

            state = string.Format("{0} lignes", Form.bsOrderDetails.Count, sActiveSelectRow);
            SetStateString(state);
        }

        /// <summary>
        /// Retourne vrai si le grid est en cours de refresh
        /// </summary>
        /// <returns></returns>
        private bool IsRefreshing()
        {
            return Form.dgvDetails.EnableWaitAnim;
        }

        /// <summary>
        /// Permet d'activer ou non les onglets en fonction de l'état de la grid
        /// </summary>
        private void EnableGeneralTab()
        {
            // Tabs are locked while the grid is refreshing or edits are unsaved; InvokeMethod
            // marshals the update to the UI thread since loading may finish on another thread.
            bool enabled = !IsRefreshing() && !Form.tsBtnSave.Enabled;
            Form.InvokeMethod(() =>
            {
                Form.tsGeneral.Enabled = enabled;
                EnablePrintMenuAndOtherTabs(enabled);
                RibbonToolPanel.TabEnabled = enabled;
            });
        }

        /// <summary>
        /// Détermine si l'onglet général est sélectionné lorsque les onglets sont activés.
        /// </summary>
        /// <param name="enabled">Si les onglets sont activés.</param>
        private void EnablePrintMenuAndOtherTabs(bool enabled = true)
        {
            bool isGeneralTabSelected = enabled && Form.tsGeneral.SelectedTab == Form.tiGeneral;
        }

        /// <summary>
        /// Ouvre la fenêtre d'édition d'une ligne
        /// </summary>
        /// <param name="fromNew"></param>
        private void OpenOrderDetailEdit(bool fromNew)
        {
            using (FormStockOrderDetailEditManager formEdit = new FormStockOrderDetailEditManager(Form.bsOrderDetails, _stockOrderContext))
            {
                formEdit.SetDroits(Form.dgvDetails.Function);
                formEdit.Load();

                if (fromNew)
                    formEdit.New();

                // The editor works on the shared binding source, so its changes show in this grid
                // and raise the list change events that enable saving.
                formEdit.ShowDialog();
            }
        }

        /// <summary>
        /// Remet la saisie de l'employé et la grille en mode standard (hors solde)
        /// </summary>
        private void SetEmployeeStockControl()
        {
            // Resets to standard mode: hides and empties the employee picker and restores an
            // editable grid.
            Form.lblEmployee.Visible = false;
            Form.stbcEmployee.SelectedEntity = null;
            Form.stbcEmployee.Visible = false;
            _isClearable = false;
            BuildColumns();
        }

        #endregion


        #region Virtual methods

        /// <summary>
        /// Interdit ou permet la saisie de la grille
        /// </summary>
        protected virtual void BuildColumns()
        {
            // Columns are rebuilt on every mode switch because the column set depends on
            // _isClearable and on whether the order is closed.
            Form.dgvDetails.Columns.Clear();

            if (_isClearable)
            {
                Form.dgvDetails.EnableButtonNewInBar = false;
                Form.dgvDetails.EnableButtonSupprInBar = false;
                Form.dgvDetails.SupportMove = false;
                Form.dgvDetails.AllowUserToAddRows = false;
                Form.dgvDetails.AllowUserToDeleteRows = false;
                // Edit mode is turned on while CanEditGrid is true, then CanEditGrid is turned off
                // so the grid stays in edit mode without allowing the standard edit.
                Form.dgvDetails.CanEditGrid = true;
                Form.dgvDetails.EditGrid = true;
                Form.dgvDetails.CanEditGrid = false;
            }
            else
            {
                Form.dgvDetails.EnableButtonNewInBar = true;
                Form.dgvDetails.EnableButtonSupprInBar = true;
                Form.dgvDetails.SupportMove = true;
                Form.dgvDetails.AllowUserToAddRows = true;
                Form.dgvDetails.AllowUserToDeleteRows = true;
                Form.dgvDetails.SetSelectionMode(DataGridViewSelectionMode.FullRowSelect);
            }

            BuildStockColumns.OrderDetails(Form.dgvDetails, _stockOrderContext.StockLevelManagement,
                _stockOrderContext.IsValuationEnabled, _stockOrderContext.IsProductManagementEnabled, false, _stockOrderContext.Order.Status == OrderStatusValue.Closed, Form.ilCheckBoxImages, _isClearable, _stockOrderContext.DisplayUnit);

            // The rights are set again after the rebuild so the grid keeps the user's function.
            if (_stockOrderContext.CurrentFunction != null)
                Form.dgvDetails.Function = _stockOrderContext.CurrentFunction;
        }

        #endregion
    }
}
