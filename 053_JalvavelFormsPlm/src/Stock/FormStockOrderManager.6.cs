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
        /// <summary>
        /// When a details form closes, its own last action takes precedence; failing that, the
        /// action it inherited from its own child forms is passed up, so an edit made two levels
        /// down still marks this form as changed.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);
            if (managedForm is FormStockOrderDetailsManager formDetailsManager)
            {
                if (formDetailsManager.LastAction != FormStandardAction.None)
                {
                    this.OpenFormLastAction = formDetailsManager.LastAction;
                }
                else if (formDetailsManager.OpenFormLastAction != FormStandardAction.None)
                {
                    this.OpenFormLastAction = formDetailsManager.OpenFormLastAction;
                }
            }
        }

        /// <summary>
        /// Delivery fields are first anchored at the project row, then shifted according to stock
        /// level management; with project tracking the project row moves up into the contract slot,
        /// so the delivery block keeps its offsets from the original project position.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            this.Form.lblDeliveryDate.Top = this.Form.lblProject.Top;
            this.Form.dtiDeliveryDate.Top = this.Form.stbcProject.Top;
            // Rows are spaced 35 pixels apart: delivery method at +35, payment terms at +70 from
            // the delivery date.
            this.Form.lblDeliveryMethod.Top = this.Form.lblDeliveryDate.Top + 35;
            this.Form.tbxDeliveryMethod.Top = this.Form.dtiDeliveryDate.Top + 35;
            this.Form.lblPaymentTerms.Top = this.Form.lblDeliveryDate.Top + 70;
            this.Form.tbxPaymentTerms.Top = this.Form.dtiDeliveryDate.Top + 70;

            var stockLevelManagement = this.pky.StockLevelManagement;

            if (stockLevelManagement == StockLevelManagement.Article)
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

        /// <summary>
        /// Called by the details form whenever article weights change. The value is written only
        /// when it differs, so an unchanged total does not mark the order as edited.
        /// </summary>
        public void UpdateTotalWeight(double totalWeight)
        {
            try
            {
                if (this.pku != null)
                {
                    var totalWeightCurrent = this.pku.TotalWeight;
                    if (totalWeightCurrent != totalWeight)
                    {
                        // Suppresses save-button re-enabling while the property setter raises
                        // change notifications; it is cleared in the finally block even if the
                        // setter throws.
                        this.suspendEnableSaveButtons = true;
                        this.pku.TotalWeight = totalWeight;

                        // An existing Create action is kept; only an untouched form is promoted to
                        // Edit.
                        if (this.LastAction == FormStandardAction.None)
                        {
                            this.LastAction = FormStandardAction.Edit;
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
                // Approval is re-checked after every weight update, including failed ones, because
                // a detail change may have let the server approve a pending order.
                this.LoadApproval();
                if (this.suspendEnableSaveButtons)
                {
                    this.suspendEnableSaveButtons = false;
                }
            }
        }

        /// <summary>
        /// Amounts are tracked only when valuation is enabled; otherwise the call does nothing,
        /// including no approval refresh.
        /// </summary>
        public void UpdateTotalAmount(double totalAmount)
        {
            if (this.pky.IsValuationEnabled)
            {
                try
                {
                    if (this.pku != null)
                    {
                        var totalAmountCurrent = this.pku.TotalAmount;
                        if (totalAmountCurrent != totalAmount)
                        {
                            this.suspendEnableSaveButtons = true;
                            this.pku.TotalAmount = totalAmount;

                            if (this.LastAction == FormStandardAction.None)
                            {
                                this.LastAction = FormStandardAction.Edit;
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
        /// Only a Pending order is queried, so once approved or rejected locally no further server
        /// calls are made. Only the Approved transition is applied here.
        /// </summary>
        private void LoadApproval()
        {
            if (this.pky.StockOrderApprovalEnabled)
            {
                if (this.pku.ApprovalStatus == OrderApprovalStatus.Pending)
                {
                    var orderDto = this.pky.StockMgrApiCaller.GetOrder(this.pku.Id);

                    if (orderDto.ApprovalStatus == OrderApprovalStatus.Approved)
                    {
                        this.pku.ModelObject.ApprovalStatus = orderDto.ApprovalStatus;

                        this.UpdateStatusRelatedControls("ApprovalStatus");
                    }
                }
            }
        }

        /// <summary>
        /// Runs only for a complete order: statuses are reloaded from the server and the last entry
        /// becomes the current status shown in the status panel.
        /// </summary>
        public void RefreshOrderFromDetails()
        {
            if (this.pky.Order.Status == OrderStatusValue.Complete)
            {
                var orderDto = this.pkw.GetOrder(this.pky.Order.Id, OrderExpandMode.Base | OrderExpandMode.OrderArticles | OrderExpandMode.Statuses);

                this.pku.OrderStatuses = OrderStatusViewModelList.ToViewModelObjectList(orderDto.Statuses, false);
                this.Form.dgvStatuses.DataSource = this.pku.OrderStatuses;

                // Last() throws if the server returns no statuses; a complete order is expected to
                // have at least one.
                var previousStatus = (OrderStatusDto)orderDto.Statuses.Last().Clone();

                try
                {
                    this.suspendEnableSaveButtons = true;
                    this.pkv.Status = previousStatus.Status;
                    if (previousStatus.Employee != null)
                    {
                        this.pkv.Employee = new EmployeeViewModel(previousStatus.Employee);
                    }
                    else
                    {
                        this.pkv.Employee = null;
                    }
                    this.pkv.StatusDateTime = previousStatus.StatusDateTime;
                }
                finally
                {
                    this.suspendEnableSaveButtons = false;
                }

                // Editing, the status group and deletion are all locked together when the latest
                // status is Complete.
                this.SetReadOnly(this.pkv.Status == OrderStatusValue.Complete);

                this.Form.grpOrderStatus.CreationMode = false;
                this.Form.grpOrderStatus.ReadOnly = this.pkv.Status == OrderStatusValue.Complete;
                this.DisableBtnDelete = this.pkv.Status == OrderStatusValue.Complete;

                this.UpdateStatusRelatedControls(null);

                // Forces Edit so the reloaded status is treated as a pending change.
                this.LastAction = FormStandardAction.Edit;
            }
        }

        public void SetReadOnly(bool value)
        {
            this.Form.pnlGeneral.Enabled = !value;

            this.SetControlsEnabled(this.Form.commentControl1, !value);
            this.SetControlsEnabled(this.Form.pnlStatus, !value);
            this.Form.pnlStatus.Enabled = !value;
        }

        private void AddDeliveryToViewModelList(IDeliveryDto deliveryDto)
        {
            this.plb.Add(new DeliveryViewModel(deliveryDto));
        }
    }
}
