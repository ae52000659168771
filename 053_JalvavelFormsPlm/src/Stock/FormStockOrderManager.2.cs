using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Documents;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Documents;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Jalvavel.Forms.Plm.Stock {
    public partial class FormStockOrderManager : FormStandardForApiManager<FormStockOrder>, IOrderTotalsUpdate {

        private void DeliveryDocumentResearchAsync(object sender, DocumentListEventArgs e) {
            if (currentDelivery != null) {
                // Documents are fetched once per delivery; AreDocumentsLoaded stops later requests
                // from calling the API again.
                if (!currentDelivery.AreDocumentsLoaded) {
                    var id = new DocLinkDto() {
                        Origin = Form.dlcDeliveryDocuments.DocumentOrigin,
                        Key1 = currentDelivery.Id
                    };
                    // A null result from the API becomes an empty list, so the grid always gets a
                    // list once the delivery is loaded.
                    currentDelivery.Documents = stockOrderContext.BaseInfoApiCaller.GetDocuments(stockOrderContext.CompanyId, new List<DocLinkDto> { id })?.ToList() ?? new List<DocumentDto>();
                    currentDelivery.AreDocumentsLoaded = true;
                }
                e.Documents = currentDelivery.Documents;
            } else {
                // With no selected delivery the grid gets null instead of the previous delivery's
                // documents.
                e.Documents = null;
            }
        }

        private void DeliveryOrDocumentsubset__ListChanged(object sender, ListChangedEventArgs e) {
            if (currentDelivery != null) {
                switch (e.ListChangedType) {
                    case ListChangedType.ItemAdded:
                    case ListChangedType.ItemDeleted:
                    case ListChangedType.ItemChanged:
                    case ListChangedType.Reset:
                        // Any list change means the grid now holds the delivery's documents, so
                        // the lazy load in DeliveryDocumentResearchAsync must not run again and
                        // overwrite them.
                        currentDelivery.AreDocumentsLoaded = true;
                        DocumentViewModelList mml = Form.dlcDeliveryDocuments.GetDocumentViewModelList();
                        // A Reset only reloads the list and is not a user edit, so it does not
                        // mark the documents as changed.
                        if (e.ListChangedType != ListChangedType.Reset) {
                            currentDelivery.AreDocumentsChanged = true;
                        } if ((mml != null && mml.Count > 0)) {
                            currentDelivery.ModelObject.Documents = mml.ToModelList().OfType<DocumentDto>().ToList();
                        } else {
                            currentDelivery.ModelObject.Documents = null;
                        } break;
                    default:
                        break;
                }
                EnableSaveButtons();
            }
        }

        private void Form_DocumentOpening(object sender, int documentId, string filename) {
            stockOrderContext.BaseInfoApiCaller.DownloadDocument(documentId, filename);
        }

        private void FormStock_ApproveButtonClick(object sender, EventArgs e) {
            string title = Traduction.TradWord(Form.Title);
            if (ElnoRa.MessageBox.Show(string.Format(Traduction.TradWord("Voulez-vous approuver la commande {0} numéro  ?"), currentOrder.Number), title, SP_Message_Image.QUESTION, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK) {
                try {
                    if (supplierOrderApi.ApproveOrder(currentOrder.Id, stockOrderContext.UserId).OrderApproved) {
                        currentOrder.ModelObject.ApprovalStatus = OrderApprovalStatus.Approved;
                        // The approval is already stored by the API, so the form goes through the
                        // close-or-not-save path; wantClose is then reset so the window stays
                        // open.
                        CloseAfterSaveOrWithoutSaveProcess();
                        wantClose = false;
                        LastAction = FormStandardAction.Modify;
                    }
                } catch (Exception ex) {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
        }

        private void FormStockOrderManager_LoadApiCallerDataCompletedAction(object sender, ElnoRa.BeginLoadDataAutoEventArgs e) {
            ProcessWaitingStatus();
        }

        private void FormStockOrderManager_LoadApiCallerDataCompletedAction(object sender, ElnoRa.LoadingDataAutoEventArgs e) {
            var data = SetDataSourceViewModelListForFirstLevel();
            e.DataSource = data;
        }

        private void FormStockOrderManager_LoadDataCompletedAction(object sender, LoadDataAutoCompletedEventArgs e) {
            if (e.Error != null) {
                ElnoRa.Data.MessageBox.Show(e.Error);
            } else if (e.DataSource is OrderApprovalViewModelList av) {
                if (av.Any()) {
                    // Only the newest approval by DateTime is kept, and LastApproval is only
                    // replaced when its DateTime differs, which avoids raising a change for the
                    // same approval.
                    OrderApprovalDto ap = av.OrderByDescending(apr => apr.DateTime).First().ModelObject as OrderApprovalDto;
                    if (ap != null) {
                        if (currentOrder.ModelObject.LastApproval == null || currentOrder.ModelObject.LastApproval.DateTime != ap.DateTime) {
                            currentOrder.ModelObject.LastApproval = ap;
                        }
                    }
                }
            }
            // Runs after an error too, so the progress bar and controls never stay in the loading
            // state.
            ProcessWaitingStatus();
            EnableDisableEntityControls();
        }

        private bool OrderTree_DataLoadingInProgress() {
            return Form.dgvApprovals.EnableWaitAnim || Form.dgvDeliveries.EnableWaitAnim;
        }

        private void ProcessWaitingStatus() {
            // The progress bar stays on while either the approvals grid or the deliveries grid
            // still shows its wait animation.
            bool enabled = !OrderTree_DataLoadingInProgress();
            // Load completion can arrive off the UI thread, so the progress bar is updated through
            // InvokeMethod.
            Form.InvokeMethod((System.Windows.Forms.MethodInvoker)delegate () { StartProgressBar(enabled); });
        }

        private void enableComponents(System.Windows.Forms.Control uc, bool readOnly = false) {
            foreach (System.Windows.Forms.Control control in uc.Controls) {
                // Recursion stops at a control for which ControlReadOnlyRecursif returns false;
                // its children are left untouched.
                if (!SP_Fonction_Form.ControlReadOnlyRecursif(readOnly, control, null)) {
                    continue;
                }
                enableComponents(control, readOnly);
            }
        }

        private void StockOrder_EnableComponents() {
            // The delivery function's rights take priority over the current function's; with
            // neither, deletion of deliveries is allowed.
            Function f = stockOrderContext.GetDeliveryFunction() ?? stockOrderContext.CurrentFunction;
            BuildStockColumns.OrderStatuses(Form.dgvStatuses);
            BuildStockColumns.Deliveries(Form.dgvDeliveries, f?.bDelete ?? true);
            BuildStockColumns.DeliveryDetails(Form.dgvDeliveryDetails, stockOrderContext.DisplayUnit);
            BuildStockColumns.OrderApprovals(Form.dgvApprovals);
        }

        private void SubscribeModelChangedHandlers() {
            if (currentOrder != null) { currentOrder.PropertyChanged += CurrentSupplierOrder_PropertyChanged; }
            if (currentStatus != null) { currentStatus.PropertyChanged += CurrentStatus_PropertyChanged; }
        }

        private void UnSubscribeModelChangedHandlers() {
            if (currentOrder != null) { currentOrder.PropertyChanged -= CurrentSupplierOrder_PropertyChanged; }
            if (currentStatus != null) { currentStatus.PropertyChanged -= CurrentStatus_PropertyChanged; }
        }

        private void CurrentSupplierOrder_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            EnableDisableEntityControls(e.PropertyName);
            EnableSaveButtons();
        }

        private void CurrentStatus_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == nameof(OrderStatusViewModel.IsStatusChanged)) {
                // The flag is only raised when it is still false, so setting it here raises
                // PropertyChanged again but does not run this block twice.
                if (!currentStatus.IsStatusChanged) {
                    // The first status change switches the status group to creation mode and
                    // stamps the current employee on the new status.
                    Form.grpOrderStatus.CreationMode = true;
                    currentStatus.IsStatusChanged = true;
                    currentStatus.Employee = currentEmployee;
                    EnableSaveButtons();
                }
            }
        }

        private void EnableDisableEntityControls(string attribut = null) {
            Function f = stockOrderContext.CurrentFunction;
            // Without a current function, editing is allowed.
            bool watch = f?.bModification ?? true;
            // A null attribut refreshes every field group below, while a property name refreshes
            // only its own group; ToStringValue is assumed to return the given default when
            // attribut is null.
            if (attribut.ToStringValue(nameof(SupplierOrderDto.Supplier)) == nameof(SupplierOrderDto.Supplier)) {
                Form.stbcContact.ClearEntitiesCache();
                Form.stbcContact.Enabled = watch && currentOrder.Supplier != null;
                Form.stbcBillingAddress.Enabled = watch && currentOrder.Supplier != null;
                Form.stbcBillingAddress.ClearEntitiesCache();
            } if (attribut.ToStringValue(nameof(SupplierOrderDto.Project)) == nameof(SupplierOrderDto.Project)) {
                // Project and contract exclude each other: choosing one disables the other field.
                Form.stbcContract.Enabled = watch && currentOrder.Project == null;
                Form.stbcDeliveryAddress.ClearEntitiesCache();
            } if (attribut.ToStringValue(nameof(SupplierOrderDto.Contract)) == nameof(SupplierOrderDto.Contract)) {
                Form.stbcProject.Enabled = watch && currentOrder.Contract == null;
                Form.stbcDeliveryAddress.ClearEntitiesCache();
            } if (attribut.ToStringValue(nameof(SupplierOrderDto.ContractDeliveryAddress)) == nameof(SupplierOrderDto.ContractDeliveryAddress)) {
                UpdateDeliveryAddressFromContract();
            } if (attribut.ToStringValue(nameof(SupplierOrderDto.BillingAddress)) == nameof(SupplierOrderDto.BillingAddress)) {
                // An empty AddressDto keeps the binding source from being null when the order has
                // no address.
                Form.bsBillingAddress.DataSource = currentOrder?.ModelObject?.BillingAddress ?? new AddressDto();
            } if (attribut.ToStringValue(nameof(SupplierOrderDto.DeliveryAddress)) == nameof(SupplierOrderDto.DeliveryAddress)) {
                Form.bsDeliveryAddress.DataSource = currentOrder?.ModelObject?.DeliveryAddress ?? new AddressDto();
            }
            EnableAproveButton();
        }

        private void EnableAproveButton() {
            Function f = stockOrderContext.CurrentFunction;
            bool watch = f?.bModification ?? true;
            // Approval needs modify rights, a saved order (Id above zero), Validated status, no
            // earlier approval, and no pending changes or creation mode, so the approved order is
            // the one stored.
            Form.btnApprove.Enabled = watch && currentOrder?.Id > 0 && !currentOrder.IsApproved() && currentOrder.Status == OrderStatusValue.Validated && (!IsSaveButtonEnabled() && !CreationMode);
        }
    }
}
