/*
 * Handlers and enable rules for the stock order form, covering delivery documents, order approval,
 * approval loading, progress display and which controls are active. Delivery documents are fetched
 * once per delivery when the document list asks for them. After that, edits in that list are
 * copied back into the delivery's model and mark it for saving. Approval history loads through
 * load events that feed a grid, update the order's last approval and refresh the progress bar.
 * Model PropertyChanged events drive EnableDisableEntityControls and the save buttons, and that
 * method ends by re-evaluating the approve button.
 */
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
            if (selectedDelivery != null) {
                // AreDocumentsLoaded caches the fetch per delivery: once set, later requests reuse
                // selectedDelivery.Documents without calling the API again.
                if (!selectedDelivery.AreDocumentsLoaded) {
                    var id = new DocLinkDto() {
                        Origin = Form.dlcDeliveryDocuments.DocumentOrigin,
                        Key1 = selectedDelivery.Id
                    };
                    // A null API result becomes an empty list, so a delivery with no documents
                    // still counts as loaded and is not fetched again. The result is used
                    // directly, so the handler waits for the call.
                    selectedDelivery.Documents = Context.BaseInfoApiCaller.GetDocuments(Context.CompanyId, new List<DocLinkDto> { id })?.ToList() ?? new List<DocumentDto>();
                    selectedDelivery.AreDocumentsLoaded = true;
                }
                e.Documents = selectedDelivery.Documents;
            } else {
                // With no delivery selected, the document list receives null.
                e.Documents = null;
            }
        }

        private void DeliveryOrDocumentsubset__ListChanged(object sender, ListChangedEventArgs e) {
            if (selectedDelivery != null) {
                switch (e.ListChangedType) {
                    case ListChangedType.ItemAdded:
                    case ListChangedType.ItemDeleted:
                    case ListChangedType.ItemChanged:
                    case ListChangedType.Reset:
                        // Any edit counts as loaded, so a later document request reuses the edited
                        // list instead of replacing it with a fresh fetch.
                        selectedDelivery.AreDocumentsLoaded = true;
                        DocumentViewModelList mml = Form.dlcDeliveryDocuments.GetDocumentViewModelList();
                        // A Reset alone, such as a rebind, is not a user edit, so only adds,
                        // deletes and item changes set AreDocumentsChanged.
                        if (e.ListChangedType != ListChangedType.Reset) {
                            selectedDelivery.AreDocumentsChanged = true;
                        } if ((mml != null && mml.Count > 0)) {
                            // The grid's current list replaces the model's documents. An empty
                            // grid stores null rather than an empty list.
                            selectedDelivery.ModelObject.Documents = mml.ToModelList().OfType<DocumentDto>().ToList();
                        } else {
                            selectedDelivery.ModelObject.Documents = null;
                        } break;
                    default:
                        break;
                }
                // Runs for every change type, including the ignored ones, as long as a delivery is
                // selected.
                EnableSaveButtons();
            }
        }

        private void Form_DocumentOpening(object sender, int documentId, string filename) {
            Context.BaseInfoApiCaller.DownloadDocument(documentId, filename);
        }

        private void FormStock_ApproveButtonClick(object sender, EventArgs e) {
            string title = Traduction.TradWord(Form.Title);
            if (ElnoRa.MessageBox.Show(string.Format(Traduction.TradWord("Voulez-vous approuver la commande {0} numéro  ?"), viewModel.Number), title, SP_Message_Image.Question, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK) {
                try {
                    // Local state changes only when the server reports OrderApproved. A false
                    // result does nothing and shows no message, and exceptions are shown in a
                    // message box.
                    if (apiDorrevik.ApproveOrder(viewModel.Id, Context.UserId).OrderApproved) {
                        viewModel.ModelObject.ApprovalStatus = OrderApprovalStatus.Approved;
                        CloseAfterSaveOrWithoutSaveProcess();
                        // wantClose is cleared right after the close-or-save process, and
                        // LastAction records the approval as an update.
                        wantClose = false;
                        LastAction = FormStandardAction.Update;
                    }
                } catch (Exception ex) {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
        }

        /// <summary>
        /// This overload handles the begin event and only refreshes the progress bar. The next
        /// overload supplies the grid's data source from LoadOrderApprovals.
        /// </summary>
        private void FormStockOrderManager_LoadApiCallerDataCompletedAction(object sender, ElnoRa.BeginLoadDataAutoEventArgs e) {
            ProcessWaitingStatus();
        }

        private void FormStockOrderManager_LoadApiCallerDataCompletedAction(object sender, ElnoRa.LoadingDataAutoEventArgs e) {
            var data = LoadOrderApprovals();
            e.DataSource = data;
        }

        private void FormStockOrderManager_LoadDataCompletedAction(object sender, LoadDataAutoCompletedEventArgs e) {
            if (e.Error != null) {
                ElnoRa.Data.MessageBox.Show(e.Error);
            } else if (e.DataSource is OrderApprovalViewModelList av) {
                if (av.Any()) {
                    // The newest approval by DateTime is picked. For example, of approvals dated
                    // the 3rd and the 5th, the 5th one is used.
                    OrderApprovalDto ap = av.OrderByDescending(apr => apr.DateTime).First().ModelObject as OrderApprovalDto;
                    if (ap != null) {
                        // LastApproval is replaced only when none is set or its DateTime differs,
                        // so an equal date keeps the existing object.
                        if (viewModel.ModelObject.LastApproval == null || viewModel.ModelObject.LastApproval.DateTime != ap.DateTime) {
                            viewModel.ModelObject.LastApproval = ap;
                        }
                    }
                }
            }
            // Runs after both errors and success, so the progress bar and controls are always
            // refreshed when loading ends.
            ProcessWaitingStatus();
            EnableDisableEntityControls();
        }

        private bool OrderTree_DataLoadingInProgress() {
            // Loading counts as in progress while either the approvals grid or the deliveries grid
            // shows its wait animation.
            return Form.dgvApprovals.EnableWaitAnim || Form.dgvDeliveries.EnableWaitAnim;
        }

        private void ProcessWaitingStatus() {
            // The value is computed before the call and captured by the delegate that
            // Form.InvokeMethod runs.
            bool enabled = !OrderTree_DataLoadingInProgress();
            Form.InvokeMethod((System.Windows.Forms.MethodInvoker)delegate () { StartProgressBar(enabled); });
        }

        private void enableComponents(System.Windows.Forms.Control uc, bool readOnly = false) {
            foreach (System.Windows.Forms.Control control in uc.Controls) {
                // A false result skips the rest of this child, so its own child controls are not
                // visited.
                if (!SP_Fonction_Form.ControlReadOnlyRecursif(readOnly, control, null)) {
                    continue;
                }
                enableComponents(control, readOnly);
            }
        }

        private void StockOrder_EnableComponents() {
            Function f = Context.GetDeliveryFunction() ?? Context.CurrentFunction;
            BuildStockColumns.OrderStatuses(Form.dgvStatuses);
            // The delivery function's delete right takes priority over the current function's.
            // With neither function present, delete defaults to true.
            BuildStockColumns.Deliveries(Form.dgvDeliveries, f?.bDelete ?? true);
            BuildStockColumns.DeliveryDetails(Form.dgvDeliveryDetails, Context.DisplayUnit);
            BuildStockColumns.OrderApprovals(Form.dgvApprovals);
        }

        private void SubscribeModelChangedHandlers() {
            if (viewModel != null) { viewModel.PropertyChanged += CurrentSupplierOrder_PropertyChanged; }
            if (viewModelForStatus != null) { viewModelForStatus.PropertyChanged += CurrentStatus_PropertyChanged; }
        }

        /// <summary>
        /// Handlers are removed from the instances the fields currently reference, so this must run
        /// before those fields are reassigned.
        /// </summary>
        private void UnSubscribeModelChangedHandlers() {
            if (viewModel != null) { viewModel.PropertyChanged -= CurrentSupplierOrder_PropertyChanged; }
            if (viewModelForStatus != null) { viewModelForStatus.PropertyChanged -= CurrentStatus_PropertyChanged; }
        }

        private void CurrentSupplierOrder_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Passing the property name limits EnableDisableEntityControls to the blocks for that
            // property.
            EnableDisableEntityControls(e.PropertyName);
            EnableSaveButtons();
        }

        private void CurrentStatus_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only changes to Status react. Other status properties are ignored here.
            if (e.PropertyName == nameof(OrderStatusViewModel.Status)) {
                // Only the first status change runs this block: the flag stays set until the
                // save or the cancel resets it.
                if (!viewModelForStatus.IsStatusChanged) {
                    // The status group switches to creation mode and the change is stamped with
                    // currentEmployee.
                    Form.grpOrderStatus.CreationMode = true;
                    viewModelForStatus.IsStatusChanged = true;
                    viewModelForStatus.Employee = currentEmployee;
                    EnableSaveButtons();
                }
            }
        }

        private void EnableDisableEntityControls(string attribut = null) {
            Function f = Context.CurrentFunction;
            // Controls are editable when the function grants modification, or when there is no
            // current function.
            bool watch = f?.bModification ?? true;
            // Each test passes the property's own name to ToStringValue and compares the result
            // with that name. The tests are separate ifs, so several blocks can run in one call.
            if (attribut.ToStringValue(nameof(OrderDto.Supplier)) == nameof(OrderDto.Supplier)) {
                Form.stbcContact.ClearEntitiesCache();
                // Contact and billing address can be chosen only once a supplier is set, and their
                // lookup caches are cleared when the supplier changes.
                Form.stbcContact.Enabled = watch && viewModel.Supplier != null;
                Form.stbcBillingAddress.Enabled = watch && viewModel.Supplier != null;
                Form.stbcBillingAddress.ClearEntitiesCache();
            } if (attribut.ToStringValue(nameof(OrderDto.Project)) == nameof(OrderDto.Project)) {
                // Project and contract exclude each other: contract is enabled only with no
                // project, and project only with no contract.
                Form.stbcContract.Enabled = watch && viewModel.Project == null;
                Form.stbcDeliveryAddress.ClearEntitiesCache();
            } if (attribut.ToStringValue(nameof(OrderDto.Contract)) == nameof(OrderDto.Contract)) {
                Form.stbcProject.Enabled = watch && viewModel.Contract == null;
                Form.stbcDeliveryAddress.ClearEntitiesCache();
            } if (attribut.ToStringValue(nameof(SupplierOrderDto.ContractDeliveryAddress)) == nameof(SupplierOrderDto.ContractDeliveryAddress)) {
                UpdateDeliveryAddressFromContract();
            } if (attribut.ToStringValue(nameof(OrderDto.BillingAddress)) == nameof(OrderDto.BillingAddress)) {
                // The binding falls back to a new AddressDto, so the binding source never receives
                // null.
                Form.bsBillingAddress.DataSource = viewModel?.ModelObject?.BillingAddress ?? new AddressDto();
            } if (attribut.ToStringValue(nameof(OrderDto.DeliveryAddress)) == nameof(OrderDto.DeliveryAddress)) {
                Form.bsDeliveryAddress.DataSource = viewModel?.ModelObject?.DeliveryAddress ?? new AddressDto();
            }
            EnableAproveButton();
        }

        private void EnableAproveButton() {
            Function f = Context.CurrentFunction;
            bool watch = f?.bModification ?? true;
            // For example, a saved order (Id 5) with status Validated that is not approved and has
            // no pending save enables the button. The same order with unsaved edits, or an order
            // still in creation mode, does not.
            Form.btnApprove.Enabled = watch && viewModel?.Id > 0 && !viewModel.IsApproved() && viewModel.Status == OrderStatusValue.Validated && (!IsSaveButtonEnabled() && !CreationMode);
        }
    }
}
