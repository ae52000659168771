/*
 * Wraps order-status and order DTOs in view models and keeps them in bindable lists. Each list is
 * built by a static factory that wraps every DTO, and its InsertItem override links each item back
 * to its list. An order-status item uses that link to decide whether to raise change notifications
 * at all, through the list's RaiseListChangedEvents flag. Most setters pass through
 * SetPropertyValue with a PropertySetter naming the DTO property. Status setters also notify
 * StatusLabel, and an Employee notification copies the employee's Id into EmployeeId before it is
 * raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Data;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// OrderStatus List
    /// </summary>
    internal class OrderStatusViewModelList : ViewModelObjectList<OrderStatusViewModel, ZalneBex.Stock.IOrderStatusDto>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="readOnly">Is List ReadOnly</param>
        public OrderStatusViewModelList(bool readOnly = false)
        {
            // The flag is fixed at construction and only exposed through IsReadOnly; items read it
            // through their ViewModelList link.
            _isReadOnly = readOnly;
        }

        /// <summary>
        /// IsReadOnly
        /// </summary>
        public bool IsReadOnly => _isReadOnly;
        private readonly bool _isReadOnly;

        /// <summary>
        /// Clear Mandatory Fields
        /// </summary>
        public void ClearMandatoryFields() => mandatoryFields.Clear();

        /// <summary>
        /// Insert New Item
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="item">Item</param>
        protected override void InsertItem(int index, OrderStatusViewModel item)
        {
            // The back-reference is assigned before the base insertion, so the item already points
            // at this list when the insertion runs. RaisePropertyChanged in the item depends on
            // this link.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Holds field names as plain strings; in this code it is only emptied, by
        /// ClearMandatoryFields.
        /// </summary>
        internal List<string> mandatoryFields = new List<string>();

        internal static OrderStatusViewModelList ToViewModelObjectList(IEnumerable<IOrderStatusDto> orderStatusesDtoList,
                                                              bool readOnly = false)
        {

            // A null input yields a null result rather than an empty list, so callers must check
            // for null. An empty input yields an empty list.
            OrderStatusViewModelList viewModelObjectList = null;

            if (orderStatusesDtoList != null)
            {
                viewModelObjectList = new OrderStatusViewModelList(readOnly);
                foreach (var dtoObj in orderStatusesDtoList)
                {
                    // Adding goes through InsertItem, so every wrapped item gets its ViewModelList
                    // set.
                    viewModelObjectList.Add(new OrderStatusViewModel(dtoObj));
                }
            }
            return viewModelObjectList;
        }

    }

    /// <summary>
    /// OrderStatus View Model
    /// </summary>
    [DebuggerDisplay("OrderId={this.OrderId}, EmployeeId={this.EmployeeId}, Status={this.Status}")]
    internal class OrderStatusViewModel : ViewModelObjectBase<IOrderStatusDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="orderStatus">DTO Object</param>
        public OrderStatusViewModel(IOrderStatusDto orderStatus)
        {
            // Null DTOs are rejected because every property reads ModelObject without a null
            // check.
            if (orderStatus == null) throw new ArgumentNullException(nameof(orderStatus));
            _orderStatus = orderStatus;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OrderStatusViewModel()
        {
            // The parameterless form starts from a fresh OrderStatusDto, so getters work before
            // any value is set.
            _orderStatus = new OrderStatusDto();
        }
        /// <summary>
        /// View Model List
        /// </summary>
        internal OrderStatusViewModelList ViewModelList
        {
            // Normally assigned by the owning list's InsertItem. While it is null,
            // RaisePropertyChanged raises nothing.
            get => _viewModelList;
            set => _viewModelList = value;
        }
        private OrderStatusViewModelList _viewModelList;

        /// <summary>
        /// HasError
        /// </summary>
        public bool HasError => false;

        /// <summary>
        /// Id
        /// </summary>
        public override int Id => -1;

        public int OrderId
        {
            get => ModelObject.OrderId;
            // The setter is handed the DTO property name, so the write lands on
            // IOrderStatusDto.OrderId through SetPropertyValue.
            set => SetPropertyValue(() => new PropertySetter<IOrderStatusDto>(this, nameof(IOrderStatusDto.OrderId)), value);
        }

        public int? EmployeeId
        {
            get => ModelObject.EmployeeId;
            set => SetPropertyValue(() => new PropertySetter<IOrderStatusDto>(this, nameof(IOrderStatusDto.EmployeeId)), value);
        }

        public OrderStatusValue Status
        {
            get => ModelObject.Status;
            set
            {
                SetPropertyValue(() => new PropertySetter<IOrderStatusDto>(this, nameof(IOrderStatusDto.Status)), value);
                // StatusLabel is derived from Status and has no setter, so its change must be
                // announced here by hand.
                RaisePropertyChanged(nameof(StatusLabel));
            }
        }

        public int IntStatus
        {
            // The int is cast to and from OrderStatusValue without a range check. Setting it goes
            // through Status, so StatusLabel is notified too. For example, assigning 2 stores
            // (OrderStatusValue)2 even if no member has that value.
            get => (int)Status;
            set => Status = (OrderStatusValue)value;
        }


        /// <summary>
        /// Computed on each read from the DTO's current Status, so it always matches the stored
        /// value.
        /// </summary>
        public string StatusLabel => ModelObject.Status.GetTrad();


        public DateTime StatusDateTime
        {
            get => ModelObject.StatusDateTime;
            set => SetPropertyValue(() => new PropertySetter<IOrderStatusDto>(this, nameof(IOrderStatusDto.StatusDateTime)), value);
        }

        /// <summary>
        /// Employee Matricule
        /// </summary>
        public string EmployeeMatricule => ModelObject.Employee?.Matricule;

        /// <summary>
        /// Employee Name
        /// </summary>
        public string EmployeeName => ModelObject.Employee?.Name;

        /// <summary>
        /// Employee First Name
        /// </summary>
        public string EmployeeFirstName => ModelObject.Employee?.FirstName;

        /// <summary> Date et heure de création de l'élément </summary>       
        public DateTime CreationDateTime
        {
            get => ModelObject.CreationDateTime;
            set
            {
                // CreationDateTime is written straight to the DTO instead of through
                // SetPropertyValue. The equality check keeps unchanged assignments from raising a
                // notification.
                if (ModelObject.CreationDateTime != value)
                {
                    ModelObject.CreationDateTime = value;
                    RaisePropertyChanged(nameof(CreationDateTime));
                }
            }
        }

        /// <summary> Nom de l'utilisateur à l'origine de la création de l'élément </summary>
        public string CreationUserName
        {
            get => ModelObject.CreationUserName;
            set
            {
                // Works like CreationDateTime: a direct write to the DTO, and a notification only
                // when the string actually differs.
                if (ModelObject.CreationUserName != value)
                {
                    ModelObject.CreationUserName = value;
                    RaisePropertyChanged(nameof(CreationUserName));
                }
            }
        }

        /// <summary>
        /// Model Object
        /// </summary>
        public override IOrderStatusDto ModelObject => _orderStatus;
        private readonly IOrderStatusDto _orderStatus;

        /// <summary>
        /// Display Name
        /// </summary>
        public override string DisplayName => "";

        /// <summary>
        /// IsStatusChanged
        /// </summary>
        public bool IsStatusChanged
        {
            // A plain flag with no notification; nothing in these classes sets or reads it.
            get => _IsStatusChanged;
            set => _IsStatusChanged = value;
        }
        private bool _IsStatusChanged;

        /// <summary>
        /// Employee
        /// </summary>
        public EmployeeViewModel Employee
        {
            get
            {
                // The wrapper is created lazily on first read and then cached. If the DTO has no
                // Employee, the getter returns null and tries again on the next read.
                if (_employeeViewModel == null)
                {
                    if (ModelObject.Employee != null)
                    {
                        _employeeViewModel = new EmployeeViewModel(ModelObject.Employee);
                    }
                }
                return _employeeViewModel;
            }
            set
            {
                // This compares view-model references. Assigning a new wrapper for the same
                // employee still counts as a change.
                if (_employeeViewModel != value)
                {
                    _employeeViewModel = value;
                    // The wrapper's ModelObject is converted with "as EmployeeDto", so anything
                    // else becomes null. Clearing the employee likewise writes null to the DTO.
                    SetPropertyValue(() => new PropertySetter<IOrderStatusDto>(this, nameof(IOrderStatusDto.Employee)), _employeeViewModel?.ModelObject as EmployeeDto);
                }
            }
        }
        private EmployeeViewModel _employeeViewModel;

        /// <summary>
        /// Editable properties of the parametre object
        /// </summary>
        public static readonly string[] EditableProperties = new string[0];

        /// <summary>
        /// OnPropertyReverting
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        public override void OnPropertyReverting(string propertyName)
        {
            base.OnPropertyReverting(propertyName);

            // The reverted DTO may hold a different employee, so the cached wrapper is dropped.
            // The next read of Employee then rebuilds it from ModelObject.Employee.
            if (propertyName == nameof(Employee))
            {
                _employeeViewModel = null;
            }
        }

        /// <summary>
        /// Can Delete Object
        /// </summary>
        /// <returns> True or false</returns>
        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// est ce que cette propriété est ReadOnly?
        /// </summary>
        /// <param name="propertyName">nom de la propriété</param>
        /// <returns>result</returns>
        public bool IsReadOnlyProperty(string propertyName) => ViewModelList?.IsReadOnly == true ? true : true;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property related to the event.</param>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // An item with no list, or whose list has RaiseListChangedEvents off, swallows every
            // notification. This includes the ones from CreationDateTime and Status.
            if (ViewModelList?.RaiseListChangedEvents == true)
            {
                if (propertyName == nameof(Employee))
                {
                    // EmployeeId is re-derived from the DTO's Employee whenever an Employee
                    // notification passes the list check. It becomes null when there is no
                    // employee.
                    ModelObject.EmployeeId = ModelObject?.Employee?.Id;
                }
                base.RaisePropertyChanged(propertyName);
            }
        }

    }

    /// <summary>
    /// Order List
    /// </summary>
    internal class OrderViewModelList : ViewModelObjectList<OrderViewModel, ZalneBex.Stock.IOrderDto>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="readOnly">Is List ReadOnly</param>
        public OrderViewModelList(bool readOnly = false)
        {
            // Same read-only flag as the order-status list, set once at construction.
            _isReadOnly = readOnly;
        }

        /// <summary>
        /// IsReadOnly
        /// </summary>
        public bool IsReadOnly => _isReadOnly;
        private readonly bool _isReadOnly;

        /// <summary>
        /// Clear Mandatory Fields
        /// </summary>
        public void ClearMandatoryFields() => mandatoryFields.Clear();

        /// <summary>
        /// Insert New Item
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="item">Item</param>
        protected override void InsertItem(int index, OrderViewModel item)
        {
            // As in the order-status list, the item is linked to this list before the base
            // insertion.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        internal List<string> mandatoryFields = new List<string>();

        internal static OrderViewModelList ToViewModelObjectList(IEnumerable<IOrderDto> ordersList,
                                                              bool readOnly = false)
        {
            // A null input gives null and an empty input gives an empty list, the same as the
            // order-status factory.
            OrderViewModelList viewModelObjectList = null;
            if (ordersList != null)
            {
                viewModelObjectList = new OrderViewModelList(readOnly);
                foreach (var dtoObj in ordersList)
                {
                    // Adding goes through InsertItem, so each OrderViewModel is linked back to
                    // this list.
                    viewModelObjectList.Add(new OrderViewModel(dtoObj));
                }
            }
            return viewModelObjectList;
        }

    }
}
