/*
 * Wraps a purchase request status DTO for binding. Most getters read straight from the wrapped
 * object. The setters for PurchaseRequestId, EmployeeId, Status, StatusDateTime and Employee pass
 * through the base SetPropertyValue with a PropertySetter that names the property.
 * CreationDateTime and CreationUserName write the DTO directly and raise a notification only when
 * the value differs. The owning PurchaseRequestStatusViewModelList sets ViewModelList on insert,
 * and that link lets the list silence notifications. Employee is wrapped lazily in an
 * EmployeeViewModel, and the cached wrapper is dropped when that property is reverted.
 */
namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using ValvoNia.Base.Data;
    using ValvoNia.Base.Extensions;
    using ZalneBex.Base;
    using ZalneBex.Enums.Stock;
    using ZalneBex.Stock;
    using Jalvavel.Processes.Api.Model.ViewModels;

    /// <summary>
    /// PurchaseRequest status ViewModel
    /// </summary>
    [DebuggerDisplay("PurchaseRequestId={this.PurchaseRequestId}, EmployeeId={this.EmployeeId}, Status={this.Status}")]
    internal class PurchaseRequestStatusViewModel : ViewModelObjectBase<IPurchaseRequestStatusDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// The wrapped DTO. A constructor sets it once, it is never null after construction, and
        /// ModelObject returns it.
        /// </summary>
        private IPurchaseRequestStatusDto _purchaseRequestStatus;
        /// <summary>
        /// Cached wrapper for ModelObject.Employee. It is built on the first read of Employee and
        /// cleared by OnPropertyReverting.
        /// </summary>
        private EmployeeViewModel _employee;

        /// <summary>
        /// List of PurchaseRequestStatusViewModel
        /// </summary>
        internal PurchaseRequestStatusViewModelList ViewModelList { get; set; }

        /// <inheritdoc/>
        public bool HasError { get { return false; } }

        /// <inheritdoc/>
        public override int Id
        {
            // Every instance reports -1 whatever DTO it wraps.
            get => -1;
        }

        /// <summary>
        /// PurchaseRequest Id
        /// </summary>
        public int PurchaseRequestId
        {
            get => ModelObject.PurchaseRequestId;
            // This setter does not assign the DTO itself. The base SetPropertyValue receives a
            // factory for a PropertySetter naming this property, and the other routed setters
            // follow the same pattern.
            set { SetPropertyValue(() => new PropertySetter<IPurchaseRequestStatusDto>(this, nameof(PurchaseRequestStatusViewModel.PurchaseRequestId)), value); }
        }

        /// <summary>
        /// Employee Id
        /// </summary>
        public int? EmployeeId
        {
            get => ModelObject.EmployeeId;
            set { SetPropertyValue(() => new PropertySetter<IPurchaseRequestStatusDto>(this, nameof(PurchaseRequestStatusViewModel.EmployeeId)), value); }
        }

        /// <summary>
        /// Status
        /// </summary>
        public PurchaseRequestStatusValue Status
        {
            get => ModelObject.Status;
            set 
            { 
                SetPropertyValue(() => new PropertySetter<IPurchaseRequestStatusDto>(this, nameof(PurchaseRequestStatusViewModel.Status)), value);
                // StatusLabel is derived from Status and has no setter, so its notification is
                // raised here each time this setter runs.
                RaisePropertyChanged(nameof(StatusLabel));
            }
        }

        /// <summary>
        /// Int Status
        /// </summary>
        public int IntStatus 
        { 
            // Integer view of Status. The setter casts the number and assigns through Status, so
            // StatusLabel is notified too. A C# enum cast does not check that the number matches a
            // defined member.
            get =>(int) Status; 
            set => Status = (PurchaseRequestStatusValue) value;
        }

        /// <summary>
        /// Status label
        /// </summary>
        public string StatusLabel
        {
            // Reads the DTO's Status directly, and the text comes from the GetTrad extension on
            // that enum value.
            get => ModelObject.Status.GetTrad(); 
        }

        /// <summary>
        /// Status datetime
        /// </summary>
        public DateTime StatusDateTime
        {
            get => ModelObject.StatusDateTime;
            set { SetPropertyValue(() => new PropertySetter<IPurchaseRequestStatusDto>(this, nameof(PurchaseRequestStatusViewModel.StatusDateTime)), value); }
        }

        /// <summary>
        /// Matricule de l'Employee
        /// </summary>
        public string EmployeeMatricule
        {
            get
            {
                // A DTO without an Employee yields null instead of throwing. EmployeeName and
                // EmployeeFirstName behave the same way.
                var emp = ModelObject.Employee;
                return emp?.Matricule;
            }
        }

        /// <summary>
        /// Employee Name
        /// </summary>
        public string EmployeeName
        {
            get
            {
                var emp = ModelObject.Employee;
                return emp?.Name;
            }
        }

        /// <summary>
        /// Employee First Name
        /// </summary>
        public string EmployeeFirstName
        {
            get
            {
                var emp = ModelObject.Employee;
                return emp?.FirstName;
            }
        }

        /// <summary>
        /// Creation datetime
        /// </summary>
        public DateTime CreationDateTime
        {
            get => ModelObject.CreationDateTime;
            set
            {
                // Unlike the routed setters, this one writes the DTO directly and notifies only on
                // a real change.
                if (ModelObject.CreationDateTime != value)
                {
                    ModelObject.CreationDateTime = value;
                    RaisePropertyChanged(nameof(CreationDateTime));
                }
            }
        }

        /// <summary>
        /// Creation user name
        /// </summary>
        public string CreationUserName
        {
            get
            {
                return ModelObject.CreationUserName;
            }
            set
            {
                // Same direct-write pattern as CreationDateTime. Strings compare by value, so
                // setting equal text raises nothing.
                if (ModelObject.CreationUserName != value)
                {
                    ModelObject.CreationUserName = value;
                    RaisePropertyChanged(nameof(CreationUserName));
                }
            }
        }

        /// <inheritdoc/>
        public override IPurchaseRequestStatusDto ModelObject { get => _purchaseRequestStatus; }

        /// <inheritdoc/>
        public override string DisplayName
        { get => ""; }

        /// <summary>
        /// indicate if StatusDateTime or Status has changed
        /// </summary>
        public bool IsStatusChanged { get; set; } = false;

        /// <summary>
        /// Employee
        /// </summary>
        public EmployeeViewModel Employee
        {
            get
            {
                // The wrapper is created at most once while cached. If the DTO has no employee,
                // null is returned and the next read checks again.
                if (_employee == null)
                {
                    if (this.ModelObject.Employee != null)
                        _employee = new EmployeeViewModel(this.ModelObject.Employee);
                }
                return _employee;
            }
            set
            {
                // Compares wrapper references, so a new wrapper around the same employee still
                // counts as a change.
                if (_employee != value)
                {
                    _employee = value;
                    // The cache already holds the new wrapper at this point. The value passed on
                    // is the wrapper's model cast to EmployeeDto, or null when the wrapper is null
                    // or its model is not an EmployeeDto.
                    SetPropertyValue(() => new PropertySetter<IPurchaseRequestStatusDto>(this, nameof(PurchaseRequestStatusViewModel.Employee)), _employee is EmployeeViewModel evm ? evm.ModelObject as EmployeeDto : null);
                }
            }
        }

        /// <summary>
        /// Starts from a new, empty PurchaseRequestStatusDto, so ModelObject is never null.
        /// </summary>
        public PurchaseRequestStatusViewModel()
        {
            this._purchaseRequestStatus = new PurchaseRequestStatusDto();
        }

        public PurchaseRequestStatusViewModel(IPurchaseRequestStatusDto purchaseRequestStatus)
        {
            // A null DTO is rejected here, so every getter can dereference ModelObject without
            // checking.
            if (purchaseRequestStatus == null)
                throw new ArgumentNullException("PurchaseRequestStatusDto");
            this._purchaseRequestStatus = purchaseRequestStatus;
        }

        /// <summary>
        /// Editable properties
        /// </summary>
        public static readonly string[] EditableProperties = new string[0];

        /// <inheritdoc/>
        public override void OnPropertyReverting(string propertyName)
        {
            // After the base revert, the cached wrapper is discarded so that the next read of
            // Employee rebuilds it from whatever employee the DTO now holds.
            base.OnPropertyReverting(propertyName);
            if (propertyName == nameof(PurchaseRequestStatusViewModel.Employee))
                _employee = null;
        }

        /// <summary>
        /// Indicate if an object can be deleted.
        /// </summary>
        /// <returns></returns>
        public bool CanDeleteObject()
        {
            // No status can be deleted through this view model.
            return false;
        }

        /// <inheritdoc/>
        public bool IsReadOnlyProperty(string propertyName)
        {
            // Both paths return true, so every property reports read-only whatever the list's
            // IsReadOnly is.
            if (ViewModelList != null && ViewModelList.IsReadOnly)
                return true;
            return true;
        }

        /// <inheritdoc/>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // While the owning list has RaiseListChangedEvents off, the notification is dropped
            // entirely, including the EmployeeId sync below and the base call.
            if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
                return;
            if (propertyName == nameof(PurchaseRequestStatusViewModel.EmployeeId))
                ModelObject.EmployeeId = ModelObject?.Employee?.Id ?? -1;
            base.RaisePropertyChanged(propertyName);
        }
    }
}
