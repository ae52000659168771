/*
 * Exposes an order DTO as a bindable view model for stock forms, reading every value from the
 * wrapped DTO and writing most edits back through the SetPropertyValue helper with a
 * PropertySetter named after the property. Related objects (supplier, contact, project, contract,
 * addresses, status history) are wrapped in their own view models on first read and cached in
 * private fields. Their setters store the new wrapper, push its DTO into the model and, for
 * Supplier, Project and Contract, clear dependent selections when the write reports a change.
 * RaisePropertyChanged keeps the DTO's foreign-key Id fields in step with the related objects, and
 * OnPropertyReverting drops a cached wrapper so the next read rebuilds it from the reverted DTO.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class OrderViewModel
        : ViewModelObjectBase<IOrderDto>
        , IReadOnlyPropertyObject
        , IViewModelObjectSettableId
    {
        /// <summary>
        /// Owning list, or null for a standalone order; when set, its flags can suppress change
        /// notifications in RaisePropertyChanged.
        /// </summary>
        private OrderViewModelList _viewModelList;
        internal OrderViewModelList ViewModelList
        {
            get { return _viewModelList; }
            set { _viewModelList = value; }
        }
        public bool HasError
        {
            get { return false; }
        }

        static public readonly string[] EditableProperties = new string[]
        {
        };


        [TradKeyWordAttribute("Identifiant")]
        public override int Id
        {
            // Read-only here; the only way this class changes the Id is SetId.
            get { return this.ModelObject.Id; }
        }
        public string Number
        {
            get { return this.ModelObject.Number; }
            // SetPropertyValue takes a factory for a PropertySetter bound to this instance and the
            // property name, so the same pattern carries every setter below that uses it.
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(Number)), value); }
        }
        public int CompanyId
        {
            get { return this.ModelObject.CompanyId; }
            // CompanyId, CreationDateTime and Status do not go through SetPropertyValue: they
            // write the DTO directly and raise PropertyChanged only when the value differs, so
            // whatever that helper adds for other properties is not applied to them.
            set
            {
                if (this.ModelObject.CompanyId != value)
                {
                    this.ModelObject.CompanyId = value;
                    RaisePropertyChanged(nameof(CompanyId));
                }
            }
        }
        public DateTime CreationDateTime
        {
            get { return this.ModelObject.CreationDateTime; }
            set
            {
                if (this.ModelObject.CreationDateTime != value)
                {
                    this.ModelObject.CreationDateTime = value;
                    RaisePropertyChanged(nameof(CreationDateTime));
                }
            }
        }
        public DateTime? DeliveryDateTime
        {
            get { return this.ModelObject.DeliveryDateTime; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(DeliveryDateTime)), value); }
        }
        public OrderStatusValue Status
        {
            get { return this.ModelObject.Status; }
            set
            {
                if (this.ModelObject.Status != value)
                {
                    this.ModelObject.Status = value;
                    // Only Status is notified here, not StatusLabel, even though StatusLabel is
                    // computed from Status.
                    RaisePropertyChanged(nameof(Status));
                }
            }
        }
        public string Comment1
        {
            get { return this.ModelObject.Comment1; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(Comment1)), value); }
        }
        public string Comment2
        {
            get { return this.ModelObject.Comment2; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(Comment2)), value); }
        }
        public string Comment3
        {
            get { return this.ModelObject.Comment3; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(Comment3)), value); }
        }
        public string ContractName
        {
            get
            {
                // Reads the related DTO directly rather than the cached Contract wrapper, so it
                // reflects the model and is null when no contract is attached; ProjectName and
                // SupplierName below follow the same rule.
                var contract = this.ModelObject.Contract;
                if (contract == null) return null;
                return contract.Name;
            }
        }
        public string ProjectName
        {
            get
            {
                var project = this.ModelObject.Project;
                if (project == null) return null;
                return project.Name;
            }
        }
        public string SupplierName
        {
            get
            {
                return this.ModelObject.Supplier?.Name;
            }
        }
        public double? TotalWeight
        {
            get { return this.ModelObject.TotalWeight; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(TotalWeight)), value); }
        }
        public override IOrderDto ModelObject
        {
            get { return this._modelObject; }
        }

        /// <summary>
        /// The DTO every property reads from and writes to; assigned once in a constructor and
        /// never replaced.
        /// </summary>
        private IOrderDto _modelObject;
        /// <summary>
        /// Lazily built wrappers around the DTO's related objects; null means either not read yet
        /// or the DTO holds no related object.
        /// </summary>
        private SupplierViewModel _supplier;
        private ContactViewModel _contact;
        private ProjectViewModel _project;
        private ContractViewModel _contract;
        private OrderStatusViewModelList _orderStatuses;
        private AddressViewModel _billingAddress;
        private AddressViewModel _deliveryAddress;

        public OrderViewModel()
        {
            // A new order starts from an empty OrderDto, so every related wrapper is null until
            // one is assigned.
            this._modelObject = new OrderDto();
        }
        public OrderViewModel(IOrderDto order)
        {
            // A null DTO is rejected at once, because every property dereferences ModelObject
            // without a check.
            if (order == null) throw new ArgumentNullException("order");

            this._modelObject = order;
        }
        [TradKeyWordAttribute("Commande")]
        public override string DisplayName
        {
            // The order number serves as the display name, so an order without a number shows
            // null.
            get { return this.Number; }
        }
        public string StatusLabel
        {
            get { return this.ModelObject.Status.GetTrad(); }
        }
        public SupplierViewModel Supplier
        {
            get
            {
                // The wrapper is built only when the DTO has a supplier; if it has none, null is
                // returned and the check runs again on the next read. The other related getters
                // below work the same way.
                if (this._supplier == null)
                {
                    if (this.ModelObject.Supplier != null)
                    {
                        this._supplier = new SupplierViewModel(this.ModelObject.Supplier);
                    }
                }
                return this._supplier;
            }
            set
            {
                // Comparison is by wrapper reference, so assigning a different wrapper over the
                // same DTO still counts as a change here.
                if (this._supplier != value)
                {
                    // The cache is updated before the DTO write, so it holds the new wrapper even
                    // if SetPropertyValue then reports no change.
                    this._supplier = value;
                    SupplierDto supplier = null;
                    if (this._supplier != null)
                    {
                        // The as cast yields null when the wrapper's ModelObject is not a
                        // SupplierDto, and in that case null is written to the order. The other
                        // related setters cast the same way.
                        supplier = this._supplier.ModelObject as SupplierDto;
                    }
                    // A changed supplier clears Contact and BillingAddress through their own
                    // setters, so their DTO fields are updated the same way as a manual clear.
                    if (this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(Supplier)), supplier))
                    {
                        this.Contact = null;
                        this.BillingAddress = null;
                    }
                }
            }
        }
        public AddressViewModel DeliveryAddress
        {
            get
            {
                if (this._deliveryAddress == null)
                {
                    if (this.ModelObject.DeliveryAddress != null)
                    {
                        this._deliveryAddress = new AddressViewModel(this.ModelObject.DeliveryAddress);
                    }
                }
                return this._deliveryAddress;
            }
            set
            {
                if (this._deliveryAddress != value)
                {
                    this._deliveryAddress = value;
                    AddressDto deliveryAddress = null;
                    if (this._deliveryAddress != null)
                    {
                        deliveryAddress = this._deliveryAddress.ModelObject as AddressDto;
                    }
                    // No dependent selections are cleared when the delivery address changes; only
                    // Supplier, Project and Contract setters cascade.
                    this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(DeliveryAddress)), deliveryAddress);
                }
            }
        }
        public AddressViewModel BillingAddress
        {
            get
            {
                if (this._billingAddress == null)
                {
                    if (this.ModelObject.BillingAddress != null)
                    {
                        this._billingAddress = new AddressViewModel(this.ModelObject.BillingAddress);
                    }
                }
                return this._billingAddress;
            }
            set
            {
                if (this._billingAddress != value)
                {
                    this._billingAddress = value;
                    AddressDto billingAddress = null;
                    if (this._billingAddress != null)
                    {
                        billingAddress = this._billingAddress.ModelObject as AddressDto;
                    }
                    this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(BillingAddress)), billingAddress);
                }
            }
        }
        public ContactViewModel Contact
        {
            get
            {
                if (this._contact == null)
                {
                    if (this.ModelObject.Contact != null)
                    {
                        this._contact = new ContactViewModel(this.ModelObject.Contact);
                    }
                }
                return this._contact;
            }
            set
            {
                if (this._contact != value)
                {
                    this._contact = value;
                    ContactDto contact = null;
                    if (this._contact != null)
                    {
                        contact = this._contact.ModelObject as ContactDto;
                    }
                    this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(Contact)), contact);
                }
            }
        }
        public ProjectViewModel Project
        {
            get
            {
                if (this._project == null)
                {
                    if (this.ModelObject.Project != null)
                    {
                        this._project = new ProjectViewModel(this.ModelObject.Project);
                    }
                }
                return this._project;
            }
            set
            {
                if (this._project != value)
                {
                    this._project = value;
                    ProjectDto project = null;
                    if (this._project != null)
                    {
                        project = this._project.ModelObject as ProjectDto;
                    }
                    // Assigning a project resets Contract through its setter when the write
                    // reports a change; clearing it leaves Contract alone. Keep this in mind
                    // before adding more cross-resets here.
                    if (this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(Project)), project) && project != null)
                    {
                        // The Contract setter is given null here, so its own reset of Project does
                        // not fire and the two setters cannot call each other in a loop.
                        this.Contract = null;
                    }
                }
            }
        }
        public ContractViewModel Contract
        {
            get
            {
                if (this._contract == null)
                {
                    if (this.ModelObject.Contract != null)
                    {
                        this._contract = new ContractViewModel(this.ModelObject.Contract);
                    }
                }
                return this._contract;
            }
            set
            {
                if (this._contract != value)
                {
                    this._contract = value;
                    ContractDto contract = null;
                    if (this._contract != null)
                    {
                        contract = this._contract.ModelObject as ContractDto;
                    }
                    // Assigning a contract resets Project through its setter when the write
                    // reports a change. This mirrors the Project setter.
                    if (this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(Contract)), contract) && contract != null)
                    {
                        // Same guard in reverse: Project receives null, so it does not clear
                        // Contract again. Example: assigning contract C while project P is set
                        // writes C, then clears P, and stops there.
                        this.Project = null;
                    }
                }
            }
        }
        public OrderStatusViewModelList OrderStatuses
        {
            get
            {
                if (this._orderStatuses == null)
                {
                    // Built once from a fresh OrderStatusDtoList copied from the DTO's statuses;
                    // later changes to the DTO list are not picked up until the cache is replaced.
                    if (this.ModelObject.Statuses != null)
                    {
                        this._orderStatuses = OrderStatusViewModelList.ToViewModelObjectList(new OrderStatusDtoList(this.ModelObject.Statuses), false);
                    }
                }
                return this._orderStatuses;
            }
            set
            {
                if (this._orderStatuses != value)
                {
                    this._orderStatuses = value;
                }
                // This runs on every assignment, even when the same list is assigned again,
                // rebuilding the DTO's Statuses from the wrappers' models. No PropertyChanged is
                // raised for this property.
                OrderStatusDtoList statuses = null;
                if (this._orderStatuses != null)
                {
                    // Each wrapper's model is cast with as, so an entry whose ModelObject is not
                    // an OrderStatusDto becomes a null element in the rebuilt list.
                    var inspections0 = this._orderStatuses.Select((obj) => { return obj.ModelObject as OrderStatusDto; });
                    statuses = new OrderStatusDtoList(inspections0);
                    this.ModelObject.Statuses = new OrderStatusDtoList(statuses);
                }
            }
        }
        public double? TotalAmount
        {
            get { return this.ModelObject.TotalAmount; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(TotalAmount)), value); }
        }
        public bool CertificateFlag
        {
            // CertificateFlag and ProductionChange have no setter in this class and are only read
            // from the DTO.
            get { return this.ModelObject.CertificateFlag; }
        }
        public OrderProductionChange ProductionChange
        {
            get { return this.ModelObject.ProductionChange; }
        }
        public OrderApprovalStatus ApprovalStatus
        {
            get { return this.ModelObject.ApprovalStatus; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(ApprovalStatus)), value); }
        }
        public string SupplierReference
        {
            get { return this.ModelObject.SupplierReference; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(SupplierReference)), value); }
        }
        public string DeliveryMethod
        {
            get { return this.ModelObject.DeliveryMethod; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(DeliveryMethod)), value); }
        }
        public string PaymentTerms
        {
            get { return this.ModelObject.PaymentTerms; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PaymentTerms)), value); }
        }
        public string PropertyType
        {
            get { return this.ModelObject.PropertyType; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PropertyType)), value); }
        }
        public string PropertyThicknessTolerance
        {
            get { return this.ModelObject.PropertyThicknessTolerance; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PropertyThicknessTolerance)), value); }
        }
        public string PropertySurfaceState
        {
            get { return this.ModelObject.PropertySurfaceState; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PropertySurfaceState)), value); }
        }
        public string PropertySupplyStatus
        {
            get { return this.ModelObject.PropertySupplyStatus; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PropertySupplyStatus)), value); }
        }
        public string PropertyMaterialQuality
        {
            get { return this.ModelObject.PropertyMaterialQuality; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PropertyMaterialQuality)), value); }
        }
        public string PropertyExecutionClass
        {
            get { return this.ModelObject.PropertyExecutionClass; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PropertyExecutionClass)), value); }
        }
        public string PropertyPlanarityTolerance
        {
            get { return this.ModelObject.PropertyPlanarityTolerance; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PropertyPlanarityTolerance)), value); }
        }
        public string PropertyTestCertificate
        {
            get { return this.ModelObject.PropertyTestCertificate; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PropertyTestCertificate)), value); }
        }
        public string PropertyMaterialIdentification
        {
            get { return this.ModelObject.PropertyMaterialIdentification; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PropertyMaterialIdentification)), value); }
        }
        public string PropertyOther
        {
            get { return this.ModelObject.PropertyOther; }
            set { this.SetPropertyValue(() => new PropertySetter<IOrderDto>(this, nameof(PropertyOther)), value); }
        }

        /// <summary>
        /// Base handling runs first. Clearing the matching cache makes the next getter call wrap
        /// whatever related DTO the model holds after the revert, instead of returning the wrapper
        /// that was assigned before it.
        /// </summary>
        public override void OnPropertyReverting(string propertyName)
        {
            base.OnPropertyReverting(propertyName);
            if (propertyName == nameof(Supplier))
            {
                this._supplier = null;
            }
            else if (propertyName == nameof(Contract))
            {
                this._contract = null;
            }
            else if (propertyName == nameof(Project))
            {
                this._project = null;
            }
            else if (propertyName == nameof(Contact))
            {
                this._contact = null;
            }
            else if (propertyName == nameof(BillingAddress))
            {
                this._billingAddress = null;
            }
            else if (propertyName == nameof(DeliveryAddress))
            {
                this._deliveryAddress = null;
            }
        }

        public void SetId(int newId)
        {
            // Zero and negative ids are ignored, so SetId(0) or SetId(-5) leaves the current Id
            // unchanged. An accepted id is written straight to the DTO without any change
            // notification.
            if (newId > 0)
            {
                if (this.ModelObject.Id != newId)
                {
                    this.ModelObject.Id = newId;
                }
            }
        }
        public bool IsApproved()
        {
            // Only the Approved value counts; every other approval status returns false.
            return this.ModelObject.ApprovalStatus == OrderApprovalStatus.Approved;
        }
        public bool CanDeleteObject()
        {
            // Deletion is refused only for the Validated status; every other status, including one
            // set but not saved, allows it.
            if (this.Status == OrderStatusValue.Validated)
            {
                return false;
            }
            return true;
        }
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (this.ViewModelList != null)
            {
                if (this.ViewModelList.IsReadOnly)
                {
                    return true;
                }
            }
            return true;
        }
        /// <summary>
        /// Called with the property name of the change; for the six related-object names it first
        /// copies the related DTO's Id into the matching foreign-key field of the order.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.ViewModelList != null)
            {
                // When the owning list has RaiseListChangedEvents turned off, the method returns
                // before both the foreign-key sync and the base notification, so those Id fields
                // are not updated for that change.
                if (this.ViewModelList.RaiseListChangedEvents == false)
                {
                    return;
                }
            }
            if (propertyName == nameof(Supplier))
            {
                // SupplierId is a non-nullable field, so a cleared supplier stores -1. Example: a
                // supplier with Id 12 gives SupplierId 12; removing it gives -1.
                this.ModelObject.SupplierId = this.ModelObject.Supplier?.Id ?? -1;
            }
            else if (propertyName == nameof(Contract))
            {
                // The remaining foreign keys take null when the related object is cleared, unlike
                // SupplierId.
                this.ModelObject.ContractId = this.ModelObject.Contract?.Id;
            }
            else if (propertyName == nameof(Project))
            {
                this.ModelObject.ProjectId = this.ModelObject.Project?.Id;
            }
            else if (propertyName == nameof(Contact))
            {
                this.ModelObject.ContactId = this.ModelObject.Contact?.Id;
            }
            else if (propertyName == nameof(BillingAddress))
            {
                this.ModelObject.BillingAddressId = this.ModelObject.BillingAddress?.Id;
            }
            else if (propertyName == nameof(DeliveryAddress))
            {
                this.ModelObject.DeliveryAddressId = this.ModelObject.DeliveryAddress?.Id;
            }
            // The base notification is raised only after the Id field is updated, so listeners
            // already see the matching foreign key.
            base.RaisePropertyChanged(propertyName);
        }
    }
}
