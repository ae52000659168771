/*
 * Detaches the order form's event handlers, builds the SQL lookup queries behind its autocomplete
 * text boxes, and prepares the order when it is created, opened or about to be saved. The query
 * handlers fill args.Query with a statement filtered by the current company and by the typed
 * prefix. New and Open set the shared viewModel and viewModelForStatus fields and configure the
 * status group from them. BeforeSave validates the status date, asks before canceled deliveries
 * are deleted, and then opens a serializable TransactionScope. That scope is kept in transCancel
 * and its propagation token in _bytes, and both are reset at the start of the next BeforeSave.
 */
using Core = ValvoNia;
using Jalvavel.Forms.Plm.Stock.TradCombos;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZalneBex.Stock;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Transactions;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockOrderManager : FormStandardForApiManager<FormStockOrder>, IOrderTotalsUpdate
    {
        protected override void UnhandleEvents()
        {
            // Base handlers are detached first, and then each handler attached to this form's own
            // controls is removed.
            base.UnhandleEvents();

            Form.stbcSupplier.EntitiesListRequired -= StbcSupplier_EntitiesListRequired;
            Form.stbcContract.EntitiesListRequired -= StbcContract_EntitiesListRequired;
            Form.stbcDeliveryAddress.EntitiesListRequired -= stbc_EntitiesListRequired;
            Form.stbcBillingAddress.EntitiesListRequired -= StbcAddressNameDelivery_EntitiesListRequired;

            Form.tbxDeliveryMethod.QueryRequired -= QueryRequired;
            Form.tbxPaymentTerms.QueryRequired -= QueryRequired1;

            // All ten property text boxes share QueryRequired2, which picks its table from the
            // sender.
            Form.tbxPropertyType.QueryRequired -= QueryRequired2;
            Form.tbxPropertyThicknessTolerance.QueryRequired -= QueryRequired2;

            Form.tbxPropertySurfaceState.QueryRequired -= QueryRequired2;
            Form.tbxPropertySupplyStatus.QueryRequired -= QueryRequired2;
            Form.tbxPropertyMaterialQuality.QueryRequired -= QueryRequired2;
            Form.tbxPropertyExecutionClass.QueryRequired -= QueryRequired2;
            Form.tbxPropertyPlanarityTolerance.QueryRequired -= QueryRequired2;
            Form.tbxPropertyTestCertificate.QueryRequired -= QueryRequired2;
            Form.tbxPropertyMaterialIdentification.QueryRequired -= QueryRequired2;
            Form.tbxPropertyOther.QueryRequired -= QueryRequired2;

            // Both detail buttons share one click handler, so both must be detached.
            Form.btnOrderDetails.Click -= commandDetail_Click;
            Form.btnDetails1.Click -= commandDetail_Click;

            Form.stbcProject.EntitiesListRequired -= StbcProject_EntitiesListRequired;
            Form.stbcContact.EntitiesListRequired -= StbcContact_EntitiesListRequired;
            Form.btnQty0.Click -= tsBtnNoCancelDel_Click;
            Form.btnQtyMax.Click -= tsBtnCancelAll_Click;

            Form.tsGeneral.SelectedTabChanged -= tsGeneral_SelectedTabChanged;

            Form.btnApprove.Click -= FormStock_ApproveButtonClick;
            Form.dgvDeliveryDetails.ClickEditGrid -= DgvDeliveryDetails_RowValidated;

            Form.dgvDeliveries.SelectionChanged -= DgvDeliveries_SelectionChanged;
            Form.dgvDeliveries.BeforeDelete -= DgvApprovals_RowValidated;

            // BeginLoadDataAuto and LoadingDataAuto are served by the same handler.
            Form.dgvApprovals.BeginLoadDataAuto -= FormStockOrderManager_LoadApiCallerDataCompletedAction;
            Form.dgvApprovals.LoadingDataAuto -= FormStockOrderManager_LoadApiCallerDataCompletedAction;
            Form.dgvApprovals.LoadDataAutoCompleted -= FormStockOrderManager_LoadDataCompletedAction;

            Form.dlcDeliveryDocuments.LoadingDocumentsRequired -= DeliveryDocumentResearchAsync;
            Form.dlcDeliveryDocuments.DownloadDocumentRequired -= Form_DocumentOpening;
            Form.dlcDeliveryDocuments.DocumentListChanged -= DeliveryOrDocumentsubset__ListChanged;
            Form.tsDeliveries.SelectedTabChanged -= orderTabCtrl_SelectedTabChanged;
        }

        /// <summary>
        /// Builds the lookup over STCINFFORO for the current company, returning the column named in
        /// args.ResultColumnName.
        /// </summary>
        private void QueryRequired(object o1, QueryRequiredEventArgs args)
        {
            // Single quotes are doubled so the prefix fits inside a SQL string literal, so O'Neil
            // becomes O''Neil. A null prefix is treated as empty, which selects every row of the
            // company.
            var prefix = args.Prefix == null ? string.Empty : args.Prefix.Replace("'", "''");

            // With an empty prefix the trailing AND is followed by an always-true condition.
            args.Query = $@"SELECT [{args.ResultColumnName}] FROM STCINFFORO WHERE CPY_ID = {Core.Base.CurrentCompany.ID} AND 
                    {(string.IsNullOrEmpty(prefix) ? "1=1" : $"[Value] LIKE '{prefix}%'")}";
        }

        /// <summary>
        /// Produces the same query text as QueryRequired, against the same table, for the payment
        /// terms box.
        /// </summary>
        private void QueryRequired1(object o1, QueryRequiredEventArgs args)
        {
            var prefix = args.Prefix == null ? string.Empty : args.Prefix.Replace("'", "''");

            args.Query = $@"SELECT [{args.ResultColumnName}] FROM STCINFFORO WHERE CPY_ID = {Core.Base.CurrentCompany.ID} AND 
                    {(string.IsNullOrEmpty(prefix) ? "1=1" : $"[Value] LIKE '{prefix}%'")}";
        }

        /// <summary>
        /// Works like QueryRequired but on the table mapped to the sending box. The Value column is
        /// qualified with that table name, so prefix AB gives "CPY_ID = n AND &lt;table&gt;.[Value]
        /// LIKE 'AB%'".
        /// </summary>
        private void QueryRequired2(object o1, QueryRequiredEventArgs args)
        {
            var tableName = getPropertyTableNamefromTextBox(o1);

            var prefix = args.Prefix == null ? string.Empty : args.Prefix.Replace("'", "''");

            args.Query = $@"SELECT [{args.ResultColumnName}] FROM {tableName} WHERE CPY_ID = {Core.Base.CurrentCompany.ID} AND 
                    {(string.IsNullOrEmpty(prefix) ? "1=1" : $"{tableName}.[Value] LIKE '{prefix}%'")}";
        }

        /// <summary>
        /// Compares the sender by reference against each property box in turn and returns the first
        /// table that matches.
        /// </summary>
        private string getPropertyTableNamefromTextBox(object textBox)
        {
            if (textBox == Form.tbxPropertyType)
            {
                return "STCINFTYPEFLO";
            }
            if (textBox == Form.tbxPropertyThicknessTolerance)
            {
                return "STCINFTOLEFLO";
            }
            if (textBox == Form.tbxPropertySurfaceState)
            {
                return "STCINFETADEFLO";
            }
            if (textBox == Form.tbxPropertySupplyStatus)
            {
                return "STCINFETAFOUFLO";
            }
            if (textBox == Form.tbxPropertyMaterialQuality)
            {
                return "STCINFQUAMATFLO";
            }
            if (textBox == Form.tbxPropertyExecutionClass)
            {
                return "STCINFCLAEXEFLO";
            }
            if (textBox == Form.tbxPropertyPlanarityTolerance)
            {
                return "STCINFTOLPLAFLO";
            }
            if (textBox == Form.tbxPropertyTestCertificate)
            {
                return "STCINFCONTESTFLO";
            }
            if (textBox == Form.tbxPropertyMaterialIdentification)
            {
                return "STCINFIDEACCFLO";
            }
            // Any unmatched sender, including tbxPropertyOther, falls through to this table.
            return "STCINFAUTFLO";
        }

        protected override void New(IViewModelObjectBase entity1, string newEntityName)
        {
            base.New(entity1, newEntityName);

            OrderStatusCollection orderStatusCollection = null;

            // SetCpyId must run before CpyId is copied into the new view model.
            SetCpyId(entity1);

            viewModel = new Jalvavel.Forms.Plm.Stock.ViewModels.OrderViewModel();
            viewModel.Number = newEntityName;
            viewModel.CompanyId = CpyId;
            viewModel.Status = OrderStatusValue.Pending;

            // The new status is stamped without milliseconds and flagged as changed, so the
            // initial Pending status counts as a change.
            viewModelForStatus = new Jalvavel.Forms.Plm.Stock.ViewModels.OrderStatusViewModel();
            viewModelForStatus.Status = OrderStatusValue.Pending;
            viewModelForStatus.StatusDateTime = DateTime.Now.RemoveMs();
            viewModelForStatus.IsStatusChanged = true;

            // The status group is fed the collection for Pending and put in creation mode, and the
            // deliveries tab stays hidden for an unsaved order.
            orderStatusCollection = OrderStatusCollection.GetForOrder(OrderStatusValue.Pending);

            Form.grpOrderStatus.SetStatusCollection(orderStatusCollection);
            Form.grpOrderStatus.CreationMode = true;
            Form.tiDeliveries.Visible = false;
        }

        protected override void Open(IViewModelObjectBase entity1, IViewModelObjectBase entity2)
        {
            OrderStatusCollection orderStatusCollection = null;

            base.Open(entity1);
            SetCpyId(entity1);
            // A null entity2 gives id -1, so a missing, zero or negative id throws.
            int id = (entity2 != null) ? entity2.Id : -1;
            if (id > 0)
            {
                // The order is loaded with every expansion, and viewModel is checked for null only
                // after LoadOrderStatus has run.
                IOrderDto order = apiDorrevik.GetOrder(id, OrderExpandMode.All);
                LoadOrderStatus(order);
            }
            else
            {
                throw new ArgumentOutOfRangeException("The ID of the order should not be 0 !");
            }
            if (viewModel == null)
            {
                throw new ArgumentNullException(nameof(viewModel));
            }
            // A Closed status makes the form read-only, disables delete and locks the status
            // group.
            SetReadOnly(viewModelForStatus.Status == OrderStatusValue.Closed);

            DisableBtnDelete = viewModelForStatus.Status == OrderStatusValue.Closed;
            // The status collection follows viewModel.Status, while the read-only flags follow
            // viewModelForStatus.Status.
            orderStatusCollection = OrderStatusCollection.GetForOrder(viewModel.Status);
            Form.grpOrderStatus.SetStatusCollection(orderStatusCollection);
            Form.grpOrderStatus.CreationMode = false;
            Form.grpOrderStatus.ReadOnly = viewModelForStatus.Status == OrderStatusValue.Closed;
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // A scope left from an earlier save attempt is disposed here, before a new one is
            // created further down.
            _bytes = null;
            if (transCancel != null)
            {
                transCancel.Dispose();
                transCancel = null;
            }
            // An aborted ambient transaction is disposed and cleared before validation begins.
            if (System.Transactions.Transaction.Current != null && System.Transactions.Transaction.Current.TransactionInformation.Status == TransactionStatus.Aborted)
            {
                System.Transactions.Transaction.Current.Dispose();
                System.Transactions.Transaction.Current = null;
            }
            // Any status date later than now sets an error on the date control and cancels the
            // save.
            Form.grpOrderStatus.Verify(false);
            if ((DateTime)Form.grpOrderStatus.StatusDate > DateTime.Now)
            {
                Form.errorProviderForm.SetError(Form.grpOrderStatus.StatusDateControl, Traduction.TradWord("The date cannot occur in the future"));
                e.Cancel = true;
            }
            // Only a new order, one in creation mode with no positive Id, takes its creation time
            // from the status date.
            if (Form.grpOrderStatus.CreationMode && viewModel.Id <= 0)
            {
                viewModel.CreationDateTime = (DateTime)Form.grpOrderStatus.StatusDate;
            }

            // With canceled deliveries the user must confirm their deletion, and answering No
            // cancels the save.
            if (HasCanceledDeliveries)
            {
                var caption = Traduction.TradWord(Form.Title);
                var result = ElnoRa.MessageBox.Show(Traduction.TradWord("The order has 'Canceled' status. All delivery will be deleted"), caption, SP_Message_Image.Question, MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }

            if (!e.Cancel)
            {
                if (Context.EdmEnabled)
                {
                    // When EDM is enabled and any delivery has loaded documents that have changed,
                    // the delivery documents tab is selected.
                    if (deliveryViewModelList != null && deliveryViewModelList.Where(dlv => dlv.AreDocumentsLoaded && dlv.AreDocumentsChanged).Any() == true)
                    {
                        if (Form.tsDeliveries.SelectedTab != Form.tiDeliveryDocuments)
                        {
                            Form.tsDeliveries.SelectedTab = Form.tiDeliveryDocuments;
                        }
                    }
                }

                // Required joins an existing ambient transaction or starts one, with serializable
                // isolation and a two-minute timeout. The scope is stored in transCancel and is
                // not completed in this method.
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.Serializable;
                transactionOptions.Timeout = TimeSpan.FromMinutes(2);
                transCancel = new TransactionScope(TransactionScopeOption.Required, transactionOptions);

                // The propagation token of the ambient transaction is kept in _bytes, and it stays
                // null when no transaction is current.
                if (System.Transactions.Transaction.Current != null)
                {
                    _bytes = System.Transactions.TransactionInterop.GetTransmitterPropagationToken(System.Transactions.Transaction.Current);
                }
            }
            // The base save step runs even when e.Cancel has been set above, and it receives that
            // flag.
            base.BeforeSave(e);
        }
    }
}
