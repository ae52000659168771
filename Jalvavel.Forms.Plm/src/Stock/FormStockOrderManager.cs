/*
 * Manages the edit form for one stock order and keeps its lookups, tabs and delivery cancellation
 * grids in step with the order being edited. The parameterless constructor sets up the controls;
 * the internal constructor then runs it, stores the context and API caller, loads present
 * employees and picks the starting key before calling SetCle1. Select-box handlers fetch their
 * lists from the API when asked, narrowed by the supplier, project or contract of the current view
 * model. Selecting a delivery filters the detail rows shown for it, and the cancel buttons set
 * each row's QuantityToCancel, which HasCanceledDeliveries reads together with the deliveries
 * queued for cancellation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Transactions;

using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using ElnoRa;
using ElnoRa.Data;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex.Base;
using ZalneBex.Documents;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Documents;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockOrderManager : FormStandardForApiManager<FormStockOrder>, IOrderTotalsUpdate
    {
        #region =====> Private properties

        /// <summary>
        /// Application programming interface for stock management logic
        /// </summary>
        private BackendApiCallerStockMgr apiDorrevik;

        /// <summary>
        /// Scheduling parameters
        /// </summary>
        private StockOrderContext Context;

        /// <summary>
        /// Whether the EDM documents tab has been loaded or not
        /// </summary>
        private bool documentTabLoaded = false;

        /// <summary>
        /// Whether the EDM delivery documents tab has been loaded or not
        /// </summary>
        private bool deliveryDocumentTabLoaded = false;

        /// <summary>
        /// Tempo pour le zip des docs sélectionnigns de EDM
        /// </summary>
        private byte[]? arrayTmpZip = null;

        /// <summary>
        /// Tampo list for selcted documents of EDM
        /// </summary>
        private List<IDocumentDto>? selectedDocumentList = null;

        /// <summary>
        /// Filter object handed in by the internal constructor and kept for the lifetime of the
        /// form.
        /// </summary>
        private IViewModelObjectBase currentFilterObject;
        /// <summary>
        /// Order being edited; the lookup handlers read its Supplier, Project and Contract to
        /// narrow their lists, and the detail button copies its ModelObject into Context.Order.
        /// </summary>
        private OrderViewModel viewModel;
        private OrderStatusViewModel viewModelForStatus;
        private EmployeeViewModel currentEmployee;
        /// <summary>
        /// Whether an item has a cancelation qty more tan zero
        /// </summary>
        public bool HasCanceledDeliveries
        {
            get
            {
                // True when at least one delivery has been queued for cancellation or any detail
                // row has a QuantityToCancel above zero; a null list counts as no cancellation, so
                // for example no queued deliveries and detail quantities of 0 and 2 give true.
                var lha = selectedCanceledDeliveries;
                return ((lha != null) ? lha.Any() : false) || ((this.deliveryDetailTrackingViewModelList) != null ? this.deliveryDetailTrackingViewModelList.Any((DeliveryDetailTrackingViewModel dld) => { return dld.QuantityToCancel > 0; }) : false);
            }

        }

        /// <summary>
        /// The currently selected delivery
        /// </summary>
        private DeliveryViewModel selectedDelivery;

        /// <summary>
        /// Whether the deliveries tab should be loaded
        /// </summary>
        private bool deliveriesTabLoaded = false;

        /// <summary>
        /// Contains the deliveries of the current item
        /// </summary>
        private DeliveryViewModelList deliveryViewModelList = new DeliveryViewModelList(false);

        /// <summary>
        /// Contains the deliveries details of the current delivery
        /// </summary>
        private DeliveryDetailTrackingViewModelList deliveryDetailTrackingViewModelList = new DeliveryDetailTrackingViewModelList(false);

        /// <summary>
        /// Contains deliveries to cancel and their quantities
        /// </summary>
        private List<DeliveryViewModel> selectedCanceledDeliveries = new List<DeliveryViewModel>();

        private TransactionScope transCancel;

        /// <summary>
        /// La dernière action d'ouverture de ce form
        /// </summary>
        public FormStandardAction OpenFormLastAction { get; protected set; }

        #endregion

        #region =====> Public constructors

        public FormStockOrderManager() : base()
        {
            ChampObligatoire(this.Form.tbxOrderNumber, this.Form.stbcSupplier);

            this.Form.tbxOrderNumber.ForbiddenChar = Jalvavel.Processes.Constants.HtmlSpecialChars;
            this.Form.tbxOrderNumber.MaxLength = 31;
            this.Form.dtiDeliveryDate.Format = eDateTimePickerFormat.Custom;
            // The picker shows the culture's short date followed by its short time, so both parts
            // can be edited, and the empty state lets the order have no delivery date.
            this.Form.dtiDeliveryDate.CustomFormat = String.Format("{0} {1}", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern, ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern);
            this.Form.dtiDeliveryDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
            this.Form.dtiDeliveryDate.AllowEmptyState = true;
            this.Form.dtiDeliveryDate.CausesValidation = true;
            this.Form.stbcContact.Enabled = false;
            this.Form.gpInfos.Visible = false;
            this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;
            this.Form.tiAdresses.Visible = true;
            this.SetFirstControl(Form.tbxOrderNumber);
            // Binding the status group to the list type gives it a schema before any status data
            // is loaded.
            this.Form.grpOrderStatus.bsViewModel.DataSource = typeof(OrderStatusViewModelList);
            this.Form.pnlApproval.Visible = false;


            // Stays Undefined until an open action is recorded; only this class or a subclass can
            // set it.
            this.OpenFormLastAction = FormStandardAction.Undefined;
            this.SetTradControlException(new object[] { this.Form.lblApprovalText });

            // Documents listed in the delivery documents control are tagged with the Delivery
            // origin.
            this.Form.dlcDeliveryDocuments.DocumentOrigin = DocumentOrigins.Delivery;
            // Address type and its id are hidden on both address panels.
            this.Form.sP_Address1.ShowAddressType = false;
            this.Form.sP_Address1.ShowAddressTypeId = false;
            this.Form.sP_Address2.ShowAddressType = false;
            this.Form.sP_Address2.ShowAddressTypeId = false;
        }

        #endregion

        #region =====> Internal constructors

        /// <summary>
        /// Chains to the parameterless constructor first, so all control setup is finished before
        /// the context changes visibility, sizes and the key; apiDorrevik must be assigned before
        /// the employee call below uses it.
        /// </summary>
        internal FormStockOrderManager(IViewModelObjectBase currentFilterObject, StockOrderContext stockOrderContext) : this()
        {
            this.currentFilterObject = currentFilterObject;
            this.Context = stockOrderContext;
            this.apiDorrevik = stockOrderContext.StockMgrApiCaller;

            StockOrder_EnableComponents();

            // Only employees matching the Present filter go to the status group, which also
            // reports its errors through the form's error provider.
            EmployeeViewModelList employees = EmployeeViewModelList.ToViewModelObjectList(this.apiDorrevik.GetEmployeesList(CpyId, null, null, EmployeeFilter.Present), false);

            Form.grpOrderStatus.SetEmployees(employees);
            Form.grpOrderStatus.ErrorProvider = Form.errorProviderForm;

            // The key stays empty when the context has neither an order nor an auto-numbering
            // pattern.
            string cle = string.Empty;

            if (stockOrderContext != null)
            {
                this.Form.tiDeliveryDocuments.Visible = Context.EdmEnabled;

                //cas d'une fiche de menu
                if (stockOrderContext.Order != null)
                {
                    // Opened for an existing order, so the key is that order's number.
                    cle = stockOrderContext.Order.Number;
                }
                else
                {
                    //cas d'un bouton "création commande" depuis la nomenclature
                    if (stockOrderContext.HasStockOrderAutoNumPattern == true)
                    {
                        // With an auto-numbering pattern the key is the literal "AUTO", and
                        // FermetureSurAutreSaisie is set to true.
                        cle = "AUTO";
                        this.FermetureSurAutreSaisie = true;
                    }
                }
            }

            // Amount label and field are hidden when valuation is off.
            if (!Context.IsValuationEnabled)
            {
                this.Form.lblAmount.Visible = false;
                this.Form.tbmAmount.Visible = false;
            }


            // The approval button and approvals tab follow the approval setting; when approval is
            // on, the form is enlarged and its minimum size raised to the same value so it cannot
            // be shrunk below it.
            this.Form.btnApprove.Visible = Context.StockOrderApprovalEnabled;
            this.Form.tiApprovals.Visible = Context.StockOrderApprovalEnabled;

            if (Context.StockOrderApprovalEnabled)
            {
                this.Form.MinimumSize = new Size(977, 650);
                this.Form.Size = new Size(977, 650);
            }



            // Applied last, after the context has set visibility and size.
            SetCle1(cle);
        }
        #endregion

        #region ===> Private functions

        /// <summary>
        /// Launch the details form manager
        /// </summary>
        private void commandDetail_Click(object? sender, EventArgs e)
        {
            // An enabled cancel button means edits are pending, so the user is pushed to save
            // first.
            if (this.Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            #region si tout va bien = on ouvre le form fils
            // Enabled is read again after the save prompt, so the detail form opens only when
            // nothing is left pending; if edits remain, the click does nothing more.
            if (this.Form.tsBtnCancel.Enabled == false)
            {
                // The current model object is copied into the shared context so the detail form
                // works on the order as it stands now.
                this.Context.Order = this.viewModel.ModelObject;
                FormStockOrderDetailsManager formStockOrderDetailsManager = new FormStockOrderDetailsManager(Context, this);
                try
                {
                    // Rights are passed on only when the context carries a current function.
                    if (Context.CurrentFunction != null) formStockOrderDetailsManager.SetDroits(Context.CurrentFunction);
                    formStockOrderDetailsManager.CreationMode = false;
                    formStockOrderDetailsManager.Load();
                    base.OpenModalManagedForm(formStockOrderDetailsManager, null, true);
                    // Set after the modal form has closed.
                    formStockOrderDetailsManager.DisableBtnNextDbInput = true;
                }
                finally
                {
                    // Dispose runs whether Load or the modal open completes or throws.
                    if (formStockOrderDetailsManager != null)
                    {
                        formStockOrderDetailsManager.Dispose();
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// Evenement de chargement de la liste des contacts dans la recherche du champs contact
        /// </summary>
        private void StbcContact_EntitiesListRequired(object? sender, EntitiesListRequiredEventArgs e)
        {
            // supId stays -1 when there is no view model, no supplier or a supplier id of zero or
            // less, and is passed to GetContactsList as is.
            int supId = -1;
            if (this.viewModel != null)
            {
                if (this.viewModel.Supplier != null)
                {
                    if (this.viewModel.Supplier.Id > 0)
                        supId = this.viewModel.Supplier.Id;
                }
            }
            var contacts = this.BaseInfoApiCaller.GetContactsList(supId);

            e.Entities = ContactViewModelList.ToViewModelObjectList(contacts, false);
        }

        /// <summary>
        /// Evenement de chargement de la liste des fournisseurs dans la recherche du champs supplier
        /// </summary>
        private void StbcSupplier_EntitiesListRequired(object? sender, EntitiesListRequiredEventArgs e)
        {
            SupplierViewModelList? suppliers = null;
            // A NotFound ApiException is swallowed without a message and any other error is shown;
            // in every failure case suppliers stays null.
            try { suppliers = SupplierViewModelList.ToViewModelObjectList(this.apiDorrevik.GetSuppliersList(this.CpyId), false); }
            catch (ApiException a) { if (a.StatusCode != HttpStatusCode.NotFound) ElnoRa.MessageBox.Show(a); }
            catch (Exception ex) { ElnoRa.MessageBox.Show(ex); }
            EntitiesListRequiredEventArgs entitiesListRequiredEventArgs = e;
            SupplierViewModelList? suppliers2 = suppliers;
            // A null result is replaced by an empty list, so the select box always receives a
            // non-null list.
            if (suppliers is null) suppliers2 = new SupplierViewModelList(false);
            entitiesListRequiredEventArgs.Entities = suppliers2;
        }

        /// <summary>
        /// Evenement de chargement de la liste des projets dans la recherche du champs contract
        /// </summary>
        private void StbcContract_EntitiesListRequired(object? sender, EntitiesListRequiredEventArgs e)
        {
            // Contracts are fetched with no expansion; the whole company list is returned, not
            // narrowed by the order.
            var contracts = this.apiDorrevik.GetContractsList(CpyId, ContractExpandMode.None);

            e.Entities = ContractViewModelList.ToViewModelObjectList(contracts, false);
        }

        /// <summary>
        /// Evenement de chargement de la liste des projets dans la recherche du champs project
        /// </summary>
        private void StbcProject_EntitiesListRequired(object? sender, EntitiesListRequiredEventArgs e)
        {
            // Only projects matching the AnyActive filter are offered.
            var projects = this.apiDorrevik.GetProjectsList(CpyId, ProjectStatusFilter.AnyActive);

            e.Entities = ProjectViewModelList.ToViewModelObjectList(projects, false); 
        }

        /// <summary>
        /// Chargement point de livraison / point de facturation
        /// Après le chargement du form me chargée en memoire, et avant la constitution du tableau des données.
        /// Chargement des points de Livrison ou des points de facturation (Address)
        /// </summary>
        private void StbcAddressNameDelivery_EntitiesListRequired(object? sender, EntitiesListRequiredEventArgs e)
        {
            // Same supplier id rule as the contact lookup: -1 unless the order has a supplier with
            // a positive id.
            int supId = -1;
            if (this.viewModel != null)
            {
                if (this.viewModel.Supplier != null)
                {
                    if (this.viewModel.Supplier.Id > 0)
                        supId = this.viewModel.Supplier.Id;
                }
            }
            // Contract and project are passed as -1 and the scope is Supplier, so only the
            // supplier side narrows these addresses.
            var addresses = this.BaseInfoApiCaller.GetAddresses(this.CpyId, -1, -1, supId, AddressScope.Supplier);
            e.Entities = AddressViewModelList.ToViewModelObjectList(addresses, false);
        }

        /// <summary>
        /// Address lookup for the company side; it widens to customer and project addresses when
        /// the order is tied to a project or contract.
        /// </summary>
        private void stbc_EntitiesListRequired(object? sender, EntitiesListRequiredEventArgs e)
        {
            int projectid = -1;
            int contractid = -1;
            AddressScope scope = AddressScope.Company;
            if (this.viewModel != null)
            {
                // Entered when either the project or the contract has a positive id; for example
                // project 12 with no contract gives contractid -1, projectid 12 and scope Company,
                // Customer and Project together.
                if ((this.viewModel.Project != null && this.viewModel.Project.Id > 0) || (this.viewModel.Contract != null && this.viewModel.Contract.Id > 0))
                {
                    // A contract present with id 0 is passed as 0 here, not -1.
                    contractid = this.viewModel.Contract != null ? this.viewModel.Contract.Id : -1;
                    projectid = this.viewModel.Project != null ? this.viewModel.Project.Id : -1;
                    scope = scope | (AddressScope.Customer | AddressScope.Project);
                }
            }

            var addresses = this.BaseInfoApiCaller.GetAddresses(this.CpyId, contractid, projectid, -1, scope);
            e.Entities = AddressViewModelList.ToViewModelObjectList(addresses , false);
        }

        private void tsGeneral_SelectedTabChanged(object? sender, TabStripTabChangedEventArgs e)
        {
            // Only the deliveries and approvals tabs trigger loading; every other tab change is
            // ignored here.
            if (e.NewTab == this.Form.tiDeliveries)
            {
                SelectedTabChanged();
                return;
            }
            if (e.NewTab == this.Form.tiApprovals)
            {
                FillApprovalsGrid();
                return;
            }
        }

        private void FillApprovalsGrid()
        {
            //Le grid des validations est chargé une seule fois dans la vie du formulaire ouvert
            if (documentTabLoaded == false)
            {
                this.Form.dgvApprovals.LoadDataAuto();
                documentTabLoaded = true;
            }
        }

        #endregion

        #region ===> Event functions

        /// <summary>
        /// Evenement de changement de la ligne de selection du grid deliveries
        /// Affiche les deliveries details correspondant à la sélection
        /// </summary>
        private void DgvDeliveries_SelectionChanged(object? sender, EventArgs e)
        {
            // Starts empty so the detail grid is cleared whenever no delivery can be matched.
            List<DeliveryDetailTrackingViewModel> deliveryDetails = new List<DeliveryDetailTrackingViewModel>();

            //On selectionne la ligne et on recupère la ligne selectionnée
            if (this.Form.dgvDeliveries.SelectedRow.Count > 0)
            {
                var delivery =
                    this.Form.dgvDeliveries.SelectedRow[0].DataBoundItem as DeliveryViewModel;

                if (delivery != null)
                {
                    // Details are kept only for the chosen delivery; for example with details for
                    // deliveries 3 and 4, selecting delivery 4 shows only rows whose DeliveryId is
                    // 4.
                    if (deliveryDetailTrackingViewModelList != null && deliveryDetailTrackingViewModelList.Any())
                    {
                        //On filtre les details de la delivery selectionnées
                        deliveryDetails = deliveryDetailTrackingViewModelList.Where(x => x.DeliveryId == delivery.Id)
                            .ToList();
                        selectedDelivery = delivery;
                        // FileChanged is called before the detail grid receives its new rows.
                        FileChanged();
                        this.Form.dgvDeliveryDetails.DataSource = deliveryDetails;
                        return;
                    }
                }
            }

            // Reached with no selected row, a row that is not a DeliveryViewModel, or an empty
            // detail list; the selected delivery is cleared and the detail grid emptied.
            selectedDelivery = null;
            this.Form.dgvDeliveryDetails.DataSource = deliveryDetails;
        }

        /// <summary>
        /// Stores the selected delivery among the deliveries to cancel
        /// </summary>
        private void DgvApprovals_RowValidated(object sender, CancelEventArgs e)
        {
            // The selected delivery is queued for cancellation only when detail rows exist, and
            // the save buttons are enabled; a queued delivery makes HasCanceledDeliveries true.
            if (this.Form.dgvDeliveries.SelectedRow.Count > 0)
            {
                var viewModel = this.Form.dgvDeliveries.SelectedRow[0].DataBoundItem as DeliveryViewModel;
                if (viewModel != null)
                {
                    if (deliveryDetailTrackingViewModelList != null && deliveryDetailTrackingViewModelList.Any())
                    {
                        selectedCanceledDeliveries.Add(viewModel);
                        this.EnableSaveButtons();
                    }
                }
            }
        }

        private void DgvDeliveryDetails_RowValidated(object? sender, EventArgs e)
        {
            // Save buttons are enabled only while the detail grid is in edit mode.
            if (this.Form.dgvDeliveryDetails.EditGrid)
            {
                this.EnableSaveButtons();
            }
        }

        /// <summary>
        /// Click event for the all delivery row details to be cancelled
        /// </summary>
        private void tsBtnCancelAll_Click(object? sender, EventArgs e)
        {
            // Only acts in edit mode and when the grid holds the detail list assigned on delivery
            // selection.
            if (this.Form.dgvDeliveryDetails.EditGrid)
            {
                if (this.Form.dgvDeliveryDetails.DataSource is List<DeliveryDetailTrackingViewModel> dataSource)
                {
                    // Rows whose QuantityToCancel is read-only are skipped; every other row gets
                    // its full delivered tracking quantity, for example a row with 5 delivered
                    // gets 5 to cancel.
                    foreach (var cancelDelivery in dataSource.Where(x => !x.IsReadOnlyProperty(nameof(DeliveryDetailTrackingViewModel.QuantityToCancel))))
                    {
                        cancelDelivery.QuantityToCancel = cancelDelivery.DeliveredTrackingQuantity.ToDouble();
                    }
                    // Refresh redraws the grid with the quantities just set on the view models.
                    this.Form.dgvDeliveryDetails.Refresh();
                }
            }
        }

        /// <summary>
        /// Click event for no delivery row details to be cancelled
        /// </summary>
        private void tsBtnNoCancelDel_Click(object? sender, EventArgs e)
        {
            if (this.Form.dgvDeliveryDetails.EditGrid)
            {
                if (this.Form.dgvDeliveryDetails.DataSource is List<DeliveryDetailTrackingViewModel> dataSource)
                {
                    // Every row is reset to 0, read-only rows included; deliveries already queued
                    // for cancellation are not removed, so HasCanceledDeliveries can still be
                    // true.
                    dataSource.ForEach(x => x.QuantityToCancel = 0);
                    this.Form.dgvDeliveryDetails.Refresh();
                }
            }
        }

        private void orderTabCtrl_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            // Any tab change in the order tab control calls FileChanged.
            FileChanged();
        }
        #endregion
    }
}
