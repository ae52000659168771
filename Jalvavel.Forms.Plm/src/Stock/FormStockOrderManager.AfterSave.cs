/*
 * Handles the stock order form's life-cycle events: after a save, on cancel, when it opens or
 * closes, and when data bindings are built. AfterSave copies the values the server computed (the
 * order number, the status list and the last status) from the returned OrderDto into viewModel and
 * viewModelForStatus. It then decides from whether the status is Closed if the form is read-only,
 * if Delete is disabled and which status choices are shown; AfterCancel makes the same decisions
 * from the reverted status. SetDataBindings connects the form controls to viewModel and the status
 * group to viewModelForStatus, and BeforeClose removes those bindings along with the model-change
 * handlers that AfterOpenAndNew subscribes.
 */
using System;
using System.Linq;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.TradCombos;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockOrderManager : FormStandardForApiManager<FormStockOrder>, IOrderTotalsUpdate
    {
        /// <summary>
        /// Runs after a save attempt; every refresh below happens only for a non-null result, while
        /// the base handler runs in both cases.
        /// </summary>
        protected override void AfterSave(SaveResult saveResult)
        {
            if (saveResult != null)
            {
                // Drops the cached bytes and delivery-document list so that values from before the
                // save are not reused.
                _bytes = null;
                _documentsAddedToDelivery = null;
                
                // The current tab is refreshed only when the save actually sent data to the
                // database.
                if (_isAnythingSentToDb)
                {
                    SelectedTabChanged();
                }

                // The result's Dto is only used as an OrderDto; any other type gives null here.
                var dto = saveResult.Dto as OrderDto;

                // set number, which was computed at server side:
                if (saveResult != null && Context.HasStockOrderAutoNumPattern && viewModel != null && dto != null &&
                    viewModel.Number != dto.Number)
                {
                    // suspendEnableSaveButtons is raised only while view-model properties are
                    // assigned from server data, and the finally block always lowers it even if a
                    // setter throws.
                    try
                    {
                        suspendEnableSaveButtons = true;
                        viewModel.Number = dto.Number;
                        // The caption control shows DisplayName, so it is rewritten after the
                        // number changes.
                        Form.ecCle1.Text = viewModel.DisplayName;
                    }
                    finally
                    {
                        suspendEnableSaveButtons = false;
                    }
                }

                // Bindings for status:
                viewModel.OrderStatuses = OrderStatusViewModelList.ToViewModelObjectList(dto.Statuses, false);
                // The statuses grid is bound again to the new list built from the server's
                // statuses.
                Form.dgvStatuses.DataSource = viewModel.OrderStatuses;
                #region bindings for order status form

                // A newly inserted order gets its Id only from the server, so the status view
                // model is tied to that Id here.
                viewModelForStatus.OrderId = dto.Id;

                // Only the last entry of dto.Statuses counts as the current status, so the list
                // must not be empty, because Last() throws InvalidOperationException on an empty
                // sequence. For example, if the list ends with Closed while the status form still
                // holds an earlier status, both view models switch to Closed.
                if (viewModelForStatus.Status != dto.Statuses.Last().Status)
                {
                    var lastStatus = dto.Statuses.Last();
                    try
                    {
                        suspendEnableSaveButtons = true;

                        viewModelForStatus.Status = lastStatus.Status;
                        viewModel.Status = lastStatus.Status;
                        // A status without an employee clears the employee field instead of
                        // wrapping null.
                        viewModelForStatus.Employee = lastStatus.Employee == null ? null :
                            new EmployeeViewModel(lastStatus.Employee);
                        viewModelForStatus.StatusDateTime = lastStatus.StatusDateTime;
                    }
                    finally
                    {
                        suspendEnableSaveButtons = false;

                    }
                }
                
                #endregion bindings for order status form
                #region order status form

                // Resets the status form to an unchanged entry whose creation time is now, with
                // the milliseconds removed by RemoveMs, and which has no creation user.
                viewModelForStatus.IsStatusChanged = false;
                viewModelForStatus.CreationDateTime = DateTime.Now.RemoveMs();
                viewModelForStatus.CreationUserName = null;

                // set the ReadOnly-mode of the entire order
                SetReadOnly(viewModelForStatus.Status == OrderStatusValue.Closed);

                // A closed order cannot be deleted; every other status enables Delete again.
                DisableBtnDelete = 
                    viewModelForStatus.Status == OrderStatusValue.Closed;

                var adequateStatusCollection =
                    OrderStatusCollection.GetForOrder(viewModel.Status);

                Form.grpOrderStatus.SetStatusCollection(adequateStatusCollection);

                // Binds the status again after the collection is replaced, so the control points
                // at viewModelForStatus.Status within the new choices.
                Form.grpOrderStatus.SetStatusDatabinding(
                    nameof(viewModelForStatus.Status));

                Form.grpOrderStatus.ReadOnly =
                    viewModelForStatus.Status == OrderStatusValue.Closed;

                // Leaves creation mode so that the status group shows the saved status instead of
                // a new entry.
                Form.grpOrderStatus.CreationMode = false;

                // Clears the cached property values so that later reads reflect the values just
                // assigned.
                viewModelForStatus.ClearPropertyCache();
                #endregion


                viewModel.ClearPropertyCache();
            }

            // The base handler always receives null, not saveResult, so it never sees the save
            // result.
            base.AfterSave(null);
        }

        /// <summary>
        /// Cancelling restores the status view model and then applies the same Closed rules for
        /// read-only mode and Delete that AfterSave applies.
        /// </summary>
        protected override void AfterCancel()
        {
            viewModelForStatus.Revert();
            viewModelForStatus.IsStatusChanged = false;
            Form.grpOrderStatus.CreationMode = false;
            Form.grpOrderStatus.ReadOnly = viewModelForStatus.Status == OrderStatusValue.Closed;
            SetReadOnly(viewModelForStatus.Status == OrderStatusValue.Closed);
            DisableBtnDelete = viewModelForStatus.Status == OrderStatusValue.Closed;
            // The tab is refreshed again so that it shows the reverted data.
            SelectedTabChanged();
            
            base.AfterCancel();
        }

        /// <summary>
        /// The base close logic runs first; then the bindings and model-change handlers set up
        /// while the form was open are released.
        /// </summary>
        protected override void BeforeClose(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeClose(e);
            base.ClearDataBindings();
            UnSubscribeModelChangedHandlers();
        }

        /// <summary>
        /// Runs after an order is opened or created; the model-change handlers are subscribed here
        /// and removed again in BeforeClose.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            SubscribeModelChangedHandlers();

            // A filter object fills exactly one of supplier, contract or project and locks its
            // control; the if-else chain means only the first matching type is applied.
            if (currentFilterObject != null)
            {
                if (currentFilterObject is SupplierViewModel)
                {
                    viewModel.Supplier = currentFilterObject as SupplierViewModel;
                    Form.stbcSupplier.Enabled = false;
                }
                else if (currentFilterObject is ContractViewModel)
                {
                    viewModel.Contract = currentFilterObject as ContractViewModel;
                    Form.stbcContract.Enabled = false;

                }
                else if (currentFilterObject is ProjectViewModel)
                {
                    viewModel.Project = currentFilterObject as ProjectViewModel;
                    Form.stbcProject.Enabled = false;
                }
            }

            // prevent user from creating the OrderNumber, if Pattern is filled 
            if (Context != null && Context.HasStockOrderAutoNumPattern)
            {
                // With an automatic numbering pattern the number comes from the server after
                // saving, so the field is not editable.
                Form.tbxOrderNumber.Enabled = false;
            }
            // The form always opens on the General tab.
            Form.tsGeneral.SelectedTab = Form.tiGeneral;

            var employees = Form.grpOrderStatus.GetEmployees();

            if (employees != null && employees.Count > 0)
            {
                // currentEmployee becomes the first employee for whom IsLoggedUser is true, or
                // null if there is none.
                currentEmployee = employees.FirstOrDefault(IsLoggedUser);

                // Only a new order (Id 0 or below) gets the logged-in employee as the default
                // status employee; an existing order keeps its stored employee.
                if (currentEmployee != null && viewModel.Id <= 0)
                {
                    viewModelForStatus.Employee = currentEmployee;
                }
            }

            // Passing null enables or disables the entity controls without naming any particular
            // control.
            EnableDisableEntityControls(null);
        }

        protected override void AfterNextInputWithSave()
        {
            base.AfterNextInputWithSave();

            // A record still in creation mode has no saved order, so the Details and Approve
            // buttons stay disabled.
            if (CreationMode)
            {
                Form.btnDetails1.Enabled = false;
                Form.btnApprove.Enabled = false;
            }
        }

        /// <summary>
        /// Override set databindings method,
        /// </summary>
        protected override void SetDataBindings()
        {
            // clear old databindings:
            base.ClearDataBindings();
            #region order form

            // The form's binding source takes the current viewModel, and the order bindings below
            // are added for it.
            Form.bsViewModel.DataSource = viewModel;

            // Every order field is bound with the data member "fOrderViewModel" and the named
            // view-model property.
            AddViewModelDataBinding(this.Form.tbxOrderNumber, "fOrderViewModel", nameof(viewModel.Number));
            
            AddViewModelDataBinding(this.Form.stbcSupplier, "fOrderViewModel", nameof(viewModel.Supplier));

            AddViewModelDataBinding(this.Form.stbcContact, "fOrderViewModel", nameof(viewModel.Contact));
            AddViewModelDataBinding(this.Form.stbcProject, "fOrderViewModel", nameof(viewModel.Project));
            AddViewModelDataBinding(this.Form.stbcContract, "fOrderViewModel", nameof(viewModel.Contract));
            AddViewModelDataBinding(this.Form.dtiDeliveryDate, "fOrderViewModel", nameof(viewModel.DeliveryDateTime));
            AddViewModelDataBinding(this.Form.tbxDeliveryMethod, "fOrderViewModel", nameof(viewModel.DeliveryMethod));
            AddViewModelDataBinding(this.Form.tbxPaymentTerms, "fOrderViewModel", nameof(viewModel.PaymentTerms));
            AddViewModelDataBinding(this.Form.tbSupplierReference, "fOrderViewModel", nameof(viewModel.SupplierReference));
            AddViewModelDataBinding(this.Form.tbxPropertyType, "fOrderViewModel", nameof(viewModel.PropertyType));
            AddViewModelDataBinding(this.Form.tbxPropertyThicknessTolerance, "fOrderViewModel", nameof(viewModel.PropertyThicknessTolerance));
            AddViewModelDataBinding(this.Form.tbxPropertySurfaceState, "fOrderViewModel", nameof(viewModel.PropertySurfaceState));
            AddViewModelDataBinding(this.Form.tbxPropertySupplyStatus, "fOrderViewModel", nameof(viewModel.PropertySupplyStatus));
            AddViewModelDataBinding(this.Form.tbxPropertyMaterialQuality, "fOrderViewModel", nameof(viewModel.PropertyMaterialQuality));
            AddViewModelDataBinding(this.Form.tbxPropertyExecutionClass, "fOrderViewModel", nameof(viewModel.PropertyExecutionClass));
            AddViewModelDataBinding(this.Form.tbxPropertyPlanarityTolerance, "fOrderViewModel", nameof(viewModel.PropertyPlanarityTolerance));
            AddViewModelDataBinding(this.Form.tbxPropertyTestCertificate, "fOrderViewModel", nameof(viewModel.PropertyTestCertificate));
            AddViewModelDataBinding(this.Form.tbxPropertyMaterialIdentification, "fOrderViewModel", nameof(viewModel.PropertyMaterialIdentification));
            AddViewModelDataBinding(this.Form.tbxPropertyOther, "fOrderViewModel", nameof(viewModel.PropertyOther));
            // The one comment control gets three bindings: Comments3, Comment1 and Comment2.
            AddViewModelDataBinding(this.Form.commentControl1, "Comments3", "Comments3");
            AddViewModelDataBinding(this.Form.commentControl1, nameof(viewModel.Comment1), nameof(viewModel.Comment1));
            AddViewModelDataBinding(this.Form.commentControl1, nameof(viewModel.Comment2), nameof(viewModel.Comment2));
            AddViewModelDataBinding(this.Form.tbmWeight, "fOrderViewModel", nameof(viewModel.TotalWeight));
            AddViewModelDataBinding(this.Form.tbmAmount, "fOrderViewModel", nameof(viewModel.TotalAmount));

            #endregion

            #region order status form

            // The status group has its own binding source, which takes viewModelForStatus instead
            // of the order view model.
            Form.grpOrderStatus.bsViewModel.DataSource = viewModelForStatus;

            Form.grpOrderStatus.SetStatusDatabinding(nameof(viewModelForStatus.Status));
            Form.grpOrderStatus.SetEmployeeDatabinding(nameof(this.viewModelForStatus.Employee));
            Form.grpOrderStatus.SetDateDatabinding(nameof(this.viewModelForStatus.StatusDateTime));

            #endregion order status form

            AddViewModelDataBinding(this.Form.stbcDeliveryAddress, "fOrderViewModel", nameof(viewModel.DeliveryAddress));
            AddViewModelDataBinding(this.Form.stbcBillingAddress, "fOrderViewModel", nameof(viewModel.BillingAddress));
            // The delivery and billing address panels read their fields from separate binding
            // sources, bsDeliveryAddress and bsBillingAddress, not from the view model directly.
            AddDataBinding(Form.sP_Address1, "Name", Form.bsDeliveryAddress, "Name");
            AddDataBinding(Form.sP_Address1, "Address", Form.bsDeliveryAddress, "Address");
            AddDataBinding(Form.sP_Address1, "PostalCode", Form.bsDeliveryAddress, "PostalCode");
            AddDataBinding(Form.sP_Address1, "PlaceName", Form.bsDeliveryAddress, "PlaceName");
            AddDataBinding(Form.sP_Address1, "Name2", Form.bsDeliveryAddress, "Name2");
            AddDataBinding(Form.sP_Address1, "CountryCode", Form.bsDeliveryAddress, "CountryCode");
            AddDataBinding(Form.sP_Address1, "CountryName", Form.bsDeliveryAddress, "CountryName");
            AddDataBinding(Form.sP_Address1, "Phone", Form.bsDeliveryAddress, "Phone");
            AddDataBinding(Form.sP_Address1, "Email", Form.bsDeliveryAddress, "Email");
            AddDataBinding(Form.sP_Address1, "Contact", Form.bsDeliveryAddress, "Contact");

            AddDataBinding(Form.sP_Address2, "Name", Form.bsBillingAddress, "Name");
            AddDataBinding(Form.sP_Address2, "Address", Form.bsBillingAddress, "Address");
            AddDataBinding(Form.sP_Address2, "PostalCode", Form.bsBillingAddress, "PostalCode");
            AddDataBinding(Form.sP_Address2, "PlaceName", Form.bsBillingAddress, "PlaceName");
            AddDataBinding(Form.sP_Address2, "Name2", Form.bsBillingAddress, "Name2");
            AddDataBinding(Form.sP_Address2, "CountryCode", Form.bsBillingAddress, "CountryCode");
            AddDataBinding(Form.sP_Address2, "CountryName", Form.bsBillingAddress, "CountryName");
            AddDataBinding(Form.sP_Address2, "Phone", Form.bsBillingAddress, "Phone");
            AddDataBinding(Form.sP_Address2, "Email", Form.bsBillingAddress, "Email");
            AddDataBinding(Form.sP_Address2, "Contact", Form.bsBillingAddress, "Contact");

            // The statuses grid shows viewModel.OrderStatuses, the list AfterSave replaces after
            // each save.
            Form.dgvStatuses.DataSource = viewModel.OrderStatuses;
        }

        protected override void OnSaveButtonEnabledChanged()
        {
            base.OnSaveButtonEnabledChanged();

            // The details buttons are enabled only when nothing is waiting to be saved and the
            // order exists. For example, with Id 15 and Save disabled the result is true; with Id
            // 0, or with a null viewModel, the comparison gives false.
            var enableBtnDetails1And2 = IsSaveButtonEnabled() == false && viewModel?.Id > 0;

            Form.btnDetails1.Enabled = enableBtnDetails1And2;

            Form.btnOrderDetails.Enabled = enableBtnDetails1And2;
            // The Approve button is re-evaluated every time the Save button's enabled state
            // changes.
            EnableAproveButton();
        }

        /// <summary>
        /// raised, when OpenForm is shown
        /// </summary>
        /// <param name="formManager">form manager</param>
        /// <param name="managedForm">the shown form</param>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);
            // Only an order-details form that opens from here gets the extra title.
            if (managedForm is FormStockOrderDetailsManager)
            {
                if (Variables.IsModeDebugTech)
                {
                    // In technical debug mode the details form's title shows the Id of the current
                    // order in the binding source.
                    formManager.SetTitleExtension($"ID: {(Form.bsViewModel.Current as OrderViewModel).Id}");
                }
            }
        }
    }
}
