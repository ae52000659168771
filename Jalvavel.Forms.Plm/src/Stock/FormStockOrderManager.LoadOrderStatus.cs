/*
 * Loads and shows a stock order's status, approvals and deliveries in the order form, and wires
 * its save, delete, key lookup and control events. LoadOrderStatus fills the shared viewModel and
 * viewModelForStatus fields from the order DTO. LoadDeliveries, LoadOrderApprovals and DoDelete
 * then read viewModel.Id, so LoadOrderStatus has to run before them. Deliveries are fetched
 * lazily: deliveriesTabLoaded blocks repeat fetches until SelectedTabChanged resets the delivery
 * state and reloads, reselecting the previously selected delivery by id. HandleEvents connects the
 * form's controls to the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Documents;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockOrderManager : FormStandardForApiManager<FormStockOrder>, IOrderTotalsUpdate
    {
        #region Methodes helper
        /// <summary>
        /// Builds the order view model, then a status view model from the order's last status, or
        /// an empty one when there is none. In both cases the creation time is reset to now without
        /// milliseconds and the user name is cleared.
        /// </summary>
        private void LoadOrderStatus(ZalneBex.Stock.IOrderDto orderDto)
        {
            viewModel = new OrderViewModel(orderDto);

            // A null or empty Statuses list takes the empty-view-model branch. With three
            // statuses, index 2 is used, working on the result of Clone rather than the list entry
            // itself.
            if (orderDto.Statuses != null && orderDto.Statuses.Count > 0)
            {
                //statut : on prend la dernière signature d'approbation
                var orderStatusDto = (ZalneBex.Stock.OrderStatusDto)orderDto.Statuses[orderDto.Statuses.Count - 1].Clone();
                viewModelForStatus = new OrderStatusViewModel(orderStatusDto);
            }
            else
            {
                viewModelForStatus = new OrderStatusViewModel();
            }

            viewModelForStatus.CreationDateTime = DateTime.Now.RemoveMs();
            viewModelForStatus.CreationUserName = null; 
        }

        private void LoadDeliveries()
        {
            // Does nothing unless the deliveries tab is showing and the tab has not yet been
            // loaded. Later calls are no-ops until SelectedTabChanged clears deliveriesTabLoaded.
            if (Form.tsGeneral.SelectedTab == Form.tiDeliveries && !deliveriesTabLoaded)
            {
                // Affichage des détails des articles selon l'unité définie par défaut
                StockArticleExpandMode expandArticleMode = Param.UniteDefaut
                    ? StockArticleExpandMode.None
                    : StockArticleExpandMode.EqualityProfile;

                // The previous selection is dropped before refetching, so no delivery from an
                // earlier load stays selected.
                selectedDelivery = null;
                // Fetches the deliveries of the current order by viewModel.Id. Article details are
                // expanded by equality profile only when Param.UniteDefaut is false.
                List<ZalneBex.Stock.IDeliveryDto> deliveries = Context.StockMgrApiCaller.GetDeliveries(viewModel.Id,
                    DeliveryExpandMode.AllExceptDocuments,
                    DeliveryDetailExpandMode.All,
                    TrackingExpandMode.None,
                    stockArticleExpandMode: expandArticleMode);

                // When the call returns null, pro-forma values are skipped, but the null list is
                // still passed to the tracking conversion.
                if (deliveries != null)
                    deliveries.ForEach(cd => { ApplyProFormaValueOnDeliveryDetails(cd); });
                deliveryDetailTrackingViewModelList = DeliveryDetailTrackingViewModelList.ToViewModelObjectList(deliveries, Context.DisplayUnit);

                // The deliveries grid is bound to a newly created list. In this method the fetched
                // deliveries feed only the tracking list.
                deliveryViewModelList = new DeliveryViewModelList(false);
                Form.dgvDeliveries.DataSource = deliveryViewModelList;
                Form.dgvDeliveryDetails.EditGrid = false;
                deliveriesTabLoaded = true;
            }
        }

        /// <summary>
        /// Never returns null. Any failure yields an empty approval list, so callers can bind the
        /// result directly.
        /// </summary>
        private ISortableBindingList LoadOrderApprovals()
        {
            OrderApprovalViewModelList approvals = null;

            try
            {
                var approvalDtoList = apiDorrevik.GetOrderApprovals(viewModel.Id);
                approvals = OrderApprovalViewModelList.ToViewModelObjectList(approvalDtoList, true);
            }
            catch (ApiException api)
            {
                // NotFound is treated as an empty collection and stays silent. Every other API
                // status, and any other exception, is shown in a message box.
                if (api.StatusCode != System.Net.HttpStatusCode.NotFound)//Si la collection est vide, la méthode renvoi une exception.
                    MessageBox.Show(api);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            return approvals ?? new OrderApprovalViewModelList(false);
        }

        /// <summary>
        /// Remembers the selected delivery's id, or 0 when there is none, then resets all delivery
        /// state and lets LoadDeliveries refetch. If the deliveries tab is active, the details
        /// sub-tab is forced and the matching row is reselected. For example, with delivery 42
        /// selected, the row whose Id is 42 is selected again after the reload.
        /// </summary>
        private void SelectedTabChanged()
        {
            deliveryViewModelList = new DeliveryViewModelList(false);
            int deliveryId = selectedDelivery != null ? selectedDelivery.Id : 0;
            selectedDelivery = null;
            deliveryDetailTrackingViewModelList = new DeliveryDetailTrackingViewModelList(false);
            undeletedDeliveryViewModelList = new List<DeliveryViewModel>();
            deliveriesTabLoaded = false;
            if (Form.tsGeneral.SelectedTab == Form.tiDeliveries)
            {
                Form.tsDeliveries.SelectedTab = Form.tiDeliveryDetails;
                LoadDeliveries();

                // An id of 0 means nothing was selected, so no row search is done.
                if (deliveryId > 0)
                {
                    foreach (DataGridViewRow row in Form.dgvDeliveries.Rows)
                    {
                        var deliveryViewModel = row.DataBoundItem as DeliveryViewModel;
                        if (deliveryViewModel != null && deliveryViewModel.Id == deliveryId)
                            row.Selected = true;
                    }
                }
            }
            // Cleared whichever tab ends up selected.
            restoreStatusSelectedDeliveryTab = false;
        }

        /// <summary>
        /// Document loading starts only when a delivery is selected, the documents sub-tab is
        /// showing and EDM is enabled.
        /// </summary>
        private void FileChanged()
        {
            if (selectedDelivery != null && Form.tsDeliveries.SelectedTab == Form.tiDeliveryDocuments)
            {
                if (Context.EdmEnabled)
                    Form.dlcDeliveryDocuments.StartLoadDocuments();
            }
        }

        /// <summary>
        /// The approval panel is shown only when a view model exists, it reports approved and a
        /// last approval is recorded. Otherwise it is hidden. The text fills the translated pattern
        /// with the approver and the long date.
        /// </summary>
        private void ShowApprovalStatus()
        {
            if (viewModel != null && viewModel.IsApproved() && viewModel.ModelObject.LastApproval != null)
            {
                Form.pnlApproval.Visible = true;
                Form.lblApprovalText.Text = string.Format(Traduction.TradWord("Approuvé par {0} le {1}"),
                    viewModel.ModelObject.LastApproval.UserName,
                    viewModel.ModelObject.LastApproval.DateTime.ToLongDateString());
            }
            else
            {
                Form.pnlApproval.Visible = false;
            }
        }
        #endregion      

        /// <summary>
        /// In creation mode there is no saved order yet, so details and approval are disabled.
        /// Without a Context, weights are shown in metric.
        /// </summary>
        public override void Load()
        {
            base.Load();

            Form.btnDetails1.Enabled = !CreationMode;
            Form.btnApprove.Enabled = !CreationMode;
            Form.tbmWeight.SP_Unite = Context == null ? Unite.Metrique : Context.DisplayUnit;
        }


        /// <summary>
        /// Deletes the current order as a one-id set. The deletion is cancelled when the API
        /// reports failure.
        /// </summary>
        protected override void DoDelete(CancelEventArgs e)
        {
            base.DoDelete(e);
            e.Cancel = !apiDorrevik.DeleteOrderByIds(new HashSet<int>() { viewModel.Id });
        }

        /// <summary>
        /// Saving is delegated to SaveOrderAndDeliveries, which handles the order together with its
        /// deliveries.
        /// </summary>
        protected override Func<SaveResult> GetSaveFunction()
        {
            return SaveOrderAndDeliveries;
        }

        /// <summary>
        /// The task is created unstarted, so the caller must start it. Its result is the form's
        /// validation outcome.
        /// </summary>
        protected override Task<bool> GetFinalSaveTask()
        {
            return new Task<bool>(() => Form.Validate());
        }
        #region Event helper

        /// <summary>
        /// Supplies the candidate orders for the key field. In creation mode, an existing order is
        /// looked up by the typed number, but only when no auto-numbering pattern applies.
        /// Otherwise the context's order is used. The result is a one-item list or an empty list.
        /// </summary>
        protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            ZalneBex.Stock.IOrderDto orderDto = null;

            if (CreationMode)
            {
                if (Context == null || !Context.HasStockOrderAutoNumPattern)
                {
                    // With a null Context, the short-circuit still performs the lookup.
                    orderDto = apiDorrevik.GetOrderByNumber(CpyId, Form.ecCle1.Text);
                }
            }
            else if (Context != null)
            {
                orderDto = Context.Order;
            }

            if (orderDto != null)
            {
                return OrderViewModelList.ToViewModelObjectList(new List<ZalneBex.Stock.IOrderDto>(){orderDto}, false);
            }

            return new OrderViewModelList(false);

        }

        /// <summary>
        /// Base handlers are attached first. The property text boxes share QueryRequired2, and two
        /// approval-grid loading events share one handler. Because += adds handlers again, calling
        /// this more than once would run each handler repeatedly.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOrderDetails.Click += commandDetail_Click;
            Form.btnDetails1.Click += commandDetail_Click;
            Form.btnQty0.Click += tsBtnNoCancelDel_Click;
            Form.tsDeliveries.SelectedTabChanged += orderTabCtrl_SelectedTabChanged;
            Form.tbxPropertyPlanarityTolerance.QueryRequired += QueryRequired2;
            Form.tbxPropertyTestCertificate.QueryRequired += QueryRequired2;
            Form.stbcDeliveryAddress.EntitiesListRequired += stbc_EntitiesListRequired;
            Form.stbcBillingAddress.EntitiesListRequired += StbcAddressNameDelivery_EntitiesListRequired;
            Form.stbcSupplier.EntitiesListRequired += StbcSupplier_EntitiesListRequired;
            Form.stbcContract.EntitiesListRequired += StbcContract_EntitiesListRequired;
            Form.tbxPropertyMaterialQuality.QueryRequired += QueryRequired2;
            Form.tbxPropertyMaterialIdentification.QueryRequired += QueryRequired2;
            Form.tbxPropertyExecutionClass.QueryRequired += QueryRequired2;
            Form.tbxPropertyOther.QueryRequired += QueryRequired2;
            Form.stbcProject.EntitiesListRequired += StbcProject_EntitiesListRequired;
            Form.stbcContact.EntitiesListRequired += StbcContact_EntitiesListRequired;
            Form.tbxPropertyType.QueryRequired += QueryRequired2;
            Form.tbxPropertyThicknessTolerance.QueryRequired += QueryRequired2;
            Form.btnApprove.Click += FormStock_ApproveButtonClick;
            Form.tsGeneral.SelectedTabChanged += tsGeneral_SelectedTabChanged;
            Form.dgvApprovals.BeginLoadDataAuto += FormStockOrderManager_LoadApiCallerDataCompletedAction;
            Form.dgvApprovals.LoadingDataAuto += FormStockOrderManager_LoadApiCallerDataCompletedAction;
            Form.dgvApprovals.LoadDataAutoCompleted += FormStockOrderManager_LoadDataCompletedAction;
            Form.tbxDeliveryMethod.QueryRequired += QueryRequired;
            Form.tbxPaymentTerms.QueryRequired += QueryRequired1;
            Form.tbxPropertySurfaceState.QueryRequired += QueryRequired2;
            Form.tbxPropertySupplyStatus.QueryRequired += QueryRequired2;
            Form.dlcDeliveryDocuments.LoadingDocumentsRequired += DeliveryDocumentResearchAsync;
            Form.dlcDeliveryDocuments.DocumentListChanged += DeliveryOrDocumentsubset__ListChanged;
            Form.dlcDeliveryDocuments.DownloadDocumentRequired += Form_DocumentOpening;
            Form.dgvDeliveries.SelectionChanged += DgvDeliveries_SelectionChanged;
            Form.dgvDeliveries.BeforeDelete += DgvApprovals_RowValidated;
            Form.dgvDeliveryDetails.ClickEditGrid += DgvDeliveryDetails_RowValidated;
            Form.btnQtyMax.Click += tsBtnCancelAll_Click;
        }
        #endregion
    }
}
