/*
 * Extends the stock order manager form in three ways: it reacts when a child details form closes,
 * it arranges the header fields when the form becomes visible, and it accepts totals pushed in
 * through IOrderTotalsUpdate. Weight and amount updates write to the view model only when the
 * value differs. They raise suspendEnableSaveButtons around that write and mark the form as
 * updated if no action was recorded yet. A weight update also re-reads the approval status from
 * the API. RefreshOrderFromDetails reloads a closed order's statuses and sets the editing controls
 * to read-only when the last status is Closed.
 */
namespace Jalvavel.Forms.Plm.Stock
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using Jalvavel.Forms.Data;
    using Jalvavel.Forms.Plm.Stock.ViewModels;
    using ZalneBex.Enums.Stock;
    using ZalneBex.Stock;

    public partial class FormStockOrderManager : FormStandardForApiManager<FormStockOrder>, IOrderTotalsUpdate
    {
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);
            if (managedForm is FormStockOrderDetailsManager formDetailsManager)
            {
                // The details form's own action wins over the action it picked up from its own
                // child forms. If both are Undefined, this form's OpenFormLastAction is left
                // unchanged. Forms of other types only get the base handling.
                if (formDetailsManager.LastAction != FormStandardAction.Undefined)
                {
                    this.OpenFormLastAction = formDetailsManager.LastAction;
                }
                else if (formDetailsManager.OpenFormLastAction != FormStandardAction.Undefined)
                {
                    this.OpenFormLastAction = formDetailsManager.OpenFormLastAction;
                }
            }
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // The delivery fields align with the project row, and method and payment terms stack
            // below it in 35-pixel steps. For example, a project top of 100 gives 135 and 170.
            // This runs before the project row may be moved below, so the delivery block keeps the
            // project row's original height.
            this.Form.lblDeliveryDate.Top = this.Form.lblProject.Top;
            this.Form.dtiDeliveryDate.Top = this.Form.stbcProject.Top;
            this.Form.lblDeliveryMethod.Top = this.Form.lblDeliveryDate.Top + 35;
            this.Form.tbxDeliveryMethod.Top = this.Form.dtiDeliveryDate.Top + 35;
            this.Form.lblPaymentTerms.Top = this.Form.lblDeliveryDate.Top + 70;
            this.Form.tbxPaymentTerms.Top = this.Form.dtiDeliveryDate.Top + 70;

            var stockLevelManagement = this.Context.StockLevelManagement;

            // Contract-level management hides the project row. Project-level management moves the
            // project row into the contract row's slot and hides the contract row. Any other value
            // leaves both rows visible.
            if (stockLevelManagement == StockLevelManagement.Contract)
            {
                this.Form.lblProject.Visible = false;
                this.Form.stbcProject.Visible = false;
            }
            else if (stockLevelManagement == StockLevelManagement.Project)
            {
                this.Form.lblProject.Top = this.Form.lblContract.Top;
                this.Form.stbcProject.Top = this.Form.stbcContract.Top;
                this.Form.lblContract.Visible = false;
                this.Form.stbcContract.Visible = false;
            }
        }

        public void UpdateTotalWeight(double totalWeight)
        {
            try
            {
                if (this.viewModel != null)
                {
                    var totalWeightCurrent = this.viewModel.TotalWeight;
                    if (totalWeightCurrent != totalWeight)
                    {
                        // The flag is set before the write and is cleared in the finally block, so
                        // it comes down again even if the write throws.
                        this.suspendEnableSaveButtons = true;
                        this.viewModel.TotalWeight = totalWeight;

                        // An action that is already recorded is kept; only Undefined is turned
                        // into Update.
                        if (this.LastAction == FormStandardAction.Undefined)
                        {
                            this.LastAction = FormStandardAction.Update;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }
            finally
            {
                // The approval check runs after every weight call, whether the value changed or
                // not, and also after a logged exception.
                this.LoadApproval();
                if (this.suspendEnableSaveButtons)
                {
                    this.suspendEnableSaveButtons = false;
                }
            }
        }

        public void UpdateTotalAmount(double totalAmount)
        {
            // Without valuation the amount is ignored entirely, and unlike the weight path no
            // approval check follows.
            if (this.Context.IsValuationEnabled)
            {
                try
                {
                    if (this.viewModel != null)
                    {
                        var totalAmountCurrent = this.viewModel.TotalAmount;
                        if (totalAmountCurrent != totalAmount)
                        {
                            this.suspendEnableSaveButtons = true;
                            this.viewModel.TotalAmount = totalAmount;

                            if (this.LastAction == FormStandardAction.Undefined)
                            {
                                this.LastAction = FormStandardAction.Update;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog(e);
                }
                finally
                {
                    if (this.suspendEnableSaveButtons)
                    {
                        this.suspendEnableSaveButtons = false;
                    }
                }
            }
        }

        /// <summary>
        /// Queries the API each time an order is awaiting approval. It writes back only a server
        /// status of Approved and then refreshes the controls that depend on ApprovalStatus; any
        /// other server status is not copied.
        /// </summary>
        private void LoadApproval()
        {
            if (this.Context.StockOrderApprovalEnabled)
            {
                if (this.viewModel.ApprovalStatus == OrderApprovalStatus.AwaitingApproval)
                {
                    var orderDto = this.Context.StockMgrApiCaller.GetOrder(this.viewModel.Id);

                    if (orderDto.ApprovalStatus == OrderApprovalStatus.Approved)
                    {
                        this.viewModel.ModelObject.ApprovalStatus = orderDto.ApprovalStatus;

                        this.EnableDisableEntityControls("ApprovalStatus");
                    }
                }
            }
        }

        public void RefreshOrderFromDetails()
        {
            if (this.Context.Order.Status == OrderStatusValue.Closed)
            {
                // Acts only on a Closed context order. The order is fetched with details and
                // statuses, and the status grid is rebound to the new list.
                var orderDto = this.apiDorrevik.GetOrder(this.Context.Order.Id, OrderExpandMode.None | OrderExpandMode.Details | OrderExpandMode.Statuses);

                this.viewModel.OrderStatuses = OrderStatusViewModelList.ToViewModelObjectList(orderDto.Statuses, false);
                this.Form.dgvStatuses.DataSource = this.viewModel.OrderStatuses;

                // The last entry of the returned status list is taken as the current status. An
                // empty list makes Last throw here.
                var previousStatus = (OrderStatusDto)orderDto.Statuses.Last().Clone();

                try
                {
                    // The status editor's fields are filled while the flag is raised, and the
                    // finally block lowers it even if an assignment throws. A missing employee
                    // clears the employee field instead of keeping the old one.
                    this.suspendEnableSaveButtons = true;
                    this.viewModelForStatus.Status = previousStatus.Status;
                    if (previousStatus.Employee != null)
                    {
                        this.viewModelForStatus.Employee = new EmployeeViewModel(previousStatus.Employee);
                    }
                    else
                    {
                        this.viewModelForStatus.Employee = null;
                    }
                    this.viewModelForStatus.StatusDateTime = previousStatus.StatusDateTime;
                }
                finally
                {
                    this.suspendEnableSaveButtons = false;
                }

                // A Closed status locks the general panel, comments, status panel, status group
                // and delete button together. Any other status unlocks them.
                this.SetReadOnly(this.viewModelForStatus.Status == OrderStatusValue.Closed);

                this.Form.grpOrderStatus.CreationMode = false;
                this.Form.grpOrderStatus.ReadOnly = this.viewModelForStatus.Status == OrderStatusValue.Closed;
                this.DisableBtnDelete = this.viewModelForStatus.Status == OrderStatusValue.Closed;

                this.EnableDisableEntityControls(null);

                // Overwrites any earlier action with Update, whatever it was.
                this.LastAction = FormStandardAction.Update;
            }
        }

        /// <summary>
        /// A value of true disables the general and status panels, and enableComponents receives
        /// the same flag for the comment control and the status panel.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            this.Form.pnlGeneral.Enabled = !value;

            this.enableComponents(this.Form.commentControl1, value);
            this.enableComponents(this.Form.pnlStatus, value);
            this.Form.pnlStatus.Enabled = !value;
        }

        private void AddDeliveryToViewModelList(IDeliveryDto deliveryDto)
        {
            // Wraps the DTO in a new view model and appends it to the delivery list.
            this.deliveryViewModelList.Add(new DeliveryViewModel(deliveryDto));
        }
    }
}
