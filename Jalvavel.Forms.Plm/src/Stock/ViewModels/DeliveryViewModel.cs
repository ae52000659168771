/*
 * Wraps delivery DTOs in bindable view models and keeps them in a list that owns them. The list
 * wraps each DTO in a DeliveryViewModel and gives every inserted item a reference back to itself.
 * The item checks that list's RaiseListChangedEvents before forwarding change notifications. Each
 * view model reads plain values straight from the wrapped DTO and writes most of them through
 * SetPropertyValue. Related storage, location, employee and project objects are wrapped on first
 * read and cached in private fields, and the Storage and Location setters keep the two consistent.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Base;
using ZalneBex.Documents;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;



namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class DeliveryViewModelList
        : ViewModelObjectList<DeliveryViewModel, IDeliveryDto>
    {
        /// <summary>
        /// Set only by the constructor and exposed read-only through IsReadOnly.
        /// </summary>
        private bool readOnly;

        public bool IsReadOnly { get { return readOnly; } }

        internal List<string> mandatoryFields = new List<string>();

        public void ClearMandatoryFields()
        {
            mandatoryFields.Clear();
        }

        #region Constructors
        public DeliveryViewModelList(bool readOnly = false)
        {
            this.readOnly = readOnly;
        }
        #endregion
        /// <summary>
        /// Gives each inserted item this list as its owner, so the item's RaisePropertyChanged can
        /// look at the list's RaiseListChangedEvents flag.
        /// </summary>
        protected override void InsertItem(int index, DeliveryViewModel item)
        {
            item.ViewModelList = this;

            base.InsertItem(index, item);
        }

        #region Methods
        /// <summary>
        /// A null sequence returns null rather than an empty list, while an empty sequence returns
        /// an empty list carrying the given readOnly flag. A null element reaches the throwing
        /// constructor and raises ArgumentNullException.
        /// </summary>
        internal static DeliveryViewModelList ToViewModelObjectList(IEnumerable<IDeliveryDto> dtoList
        , bool readOnly = false
            )
        {
            DeliveryViewModelList ret = null;

            if (dtoList != null)
            {
                ret = new DeliveryViewModelList(readOnly);
                foreach (var dto in dtoList)
                    ret.Add(new DeliveryViewModel(dto));
            }
            return ret;
        }
        #endregion
    }

    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class DeliveryViewModel : ViewModelObjectBase<IDeliveryDto>, IReadOnlyPropertyObject, Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectSettableId
    {
        /// <summary>
        /// The wrapped DTO, assigned once in a constructor and never null afterwards; every
        /// property reads from it.
        /// </summary>
        private IDeliveryDto delivery;
        /// <summary>
        /// Caches are built on the first get from the DTO's nested object and replaced by the
        /// setters. They are not rebuilt if the DTO's nested object changes later.
        /// </summary>
        private EmployeeViewModel employee;
        private StorageViewModel storage;
        private LocationViewModel location;
        private ProjectViewModel directOutputProject;
        private bool areDocumentsLoaded;
        private bool areDocumentsChanged;

        internal DeliveryViewModelList ViewModelList { get; set; }

        public bool HasError => false;

        public override int Id
        {
            get { return ModelObject.Id; }
        }
        public string Number
        {
            get { return ModelObject.Number; }
            // SetPropertyValue receives a factory for a PropertySetter naming the DTO property,
            // plus the new value and the name to raise.
            set { SetPropertyValue(() => new PropertySetter<IDeliveryDto>(this, nameof(ModelObject.Number)), value, "Number"); }
        }
        public DateTime DeliveryDateTime
        {
            get { return ModelObject.DeliveryDateTime; }
            set { SetPropertyValue(() => new PropertySetter<IDeliveryDto>(this, nameof(ModelObject.DeliveryDateTime)), value, "DeliveryDateTime"); }
        }
        public int OrderId
        {
            get
            {
                return ModelObject.OrderId;
            }
            set
            {
                // Unlike the properties above, this writes the DTO directly and raises a
                // notification only when the value actually differs.
                if (ModelObject.OrderId != value)
                {
                    ModelObject.OrderId = value;
                    RaisePropertyChanged("OrderId");
                }
            }
        }
        public int CompanyId
        {
            get
            {
                return ModelObject.CompanyId;
            }
            set
            {
                if (ModelObject.CompanyId != value)
                {
                    ModelObject.CompanyId = value;
                    RaisePropertyChanged("CompanyId");
                }
            }
        }
        public StorageViewModel Storage
        {
            get
            {
                // When the DTO has no storage, null is returned and nothing is cached, so a later
                // get tries again.
                if (storage == null)
                {
                    if (ModelObject.Storage != null)
                    {
                        storage = new StorageViewModel(ModelObject.Storage);
                    }
                }
                return storage;
            }
            set
            {
                // This compares view model references, so a new wrapper around the same DTO still
                // counts as a change.
                if (storage != value)
                {
                    storage = value;
                    // A ModelObject that is not a StorageDto gives null here, just as clearing the
                    // storage does.
                    var storageDto = storage == null ? null : storage.ModelObject as StorageDto;
                    // Runs only when SetPropertyValue returns true. A current location whose
                    // storage is a different object from the new storage is then cleared, so a
                    // location from the old storage is not kept.
                    if (SetPropertyValue(() => new PropertySetter<IDeliveryDto>(this, nameof(ModelObject.StorageId)), storageDto, "Storage"))
                    {
                        // This goes through the Location getter, so it may first build the
                        // location wrapper from the DTO.
                        if (Location != null)
                        {
                            if (Location.ModelObject.Storage != storageDto)
                            {
                                Location = null;
                            }
                        }

                    }

                }
            }
        }

        public LocationViewModel Location
        {
            get
            {
                if (location == null)
                {
                    if (ModelObject.Location != null)
                    {
                        location = new LocationViewModel(ModelObject.Location);
                    }
                }
                return location;
            }
            set
            {
                if (location != value)
                {
                    location = value;
                    var locationDto = location == null ? null : location.ModelObject as LocationDto;
                    if (SetPropertyValue(() => new PropertySetter<IDeliveryDto>(this, nameof(ModelObject.LocationId)), locationDto, "Location"))
                    {
                        // Setting location L inside storage S also assigns a new wrapper around S.
                        // The Storage setter then finds L.Storage equal to S and keeps L, so the
                        // two setters do not loop.
                        if (locationDto != null)
                        {
                            if (locationDto.Storage != null)
                            {
                                Storage = new StorageViewModel(locationDto.Storage);
                            }
                        }
                    }
                }
            }
        }




        public EmployeeViewModel Employee
        {
            get
            {
                if (employee == null)
                {
                    if (ModelObject.Employee != null)
                        employee = new EmployeeViewModel(ModelObject.Employee);
                }
                return employee;
            }
            set
            {
                if (employee != value)
                {
                    employee = value;
                    var employeeDto = employee == null ? null : employee.ModelObject as EmployeeDto;
                    // Raising "Employee" makes RaisePropertyChanged copy the DTO employee's Id
                    // into EmployeeId.
                    SetPropertyValue(() => new PropertySetter<IDeliveryDto>(this, nameof(ModelObject.EmployeeId)), employeeDto, "Employee");
                }
            }
        }
        public string Comment1
        {
            get { return ModelObject.Comment1; }
            set { SetPropertyValue(() => new PropertySetter<IDeliveryDto>(this, nameof(ModelObject.Comment1)), value, "Comment1"); }
        }
        public string Comment2
        {
            get { return ModelObject.Comment2; }
            set { SetPropertyValue(() => new PropertySetter<IDeliveryDto>(this, nameof(ModelObject.Comment2)), value, "Comment2"); }
        }
        public string Comment3
        {
            get { return ModelObject.Comment3; }
            set { SetPropertyValue(() => new PropertySetter<IDeliveryDto>(this, nameof(ModelObject.Comment3)), value, "Comment3"); }
        }
        #region Implementation of ViewModelObjectBase


        public override IDeliveryDto ModelObject { get { return delivery; } }

        [TradKeyWord("Delivery")]
        public override string DisplayName
        {
            get
            {
                return Number;
            }
        }
        public bool CanDelete
        {
            get
            {
                // The delivery is deletable only when Details exists and no detail blocks
                // deletion. A detail blocks it when its Trackings is null or any tracking is
                // linked to NST. Null Details gives false, empty Details gives true, and one
                // detail with null Trackings gives false.
                return !(ModelObject.Details?.Any(dld => dld.Trackings?.Any(trk => trk.IsLinkedToNST) ?? true) ?? true);
            }
        }

        public ProjectViewModel DirectOutputProject
        {
            get
            {
                if (directOutputProject == null)
                {
                    if (ModelObject.DirectOutputProject != null)
                        directOutputProject = new ProjectViewModel(ModelObject.DirectOutputProject);
                }
                return directOutputProject;
            }
            set
            {
                ProjectDto projectDto;
                if (directOutputProject != value)
                {
                    directOutputProject = value;
                    projectDto = directOutputProject == null ? null : directOutputProject.ModelObject as ProjectDto;
                    // Unlike Storage and Employee, the setter is named after the DTO's
                    // DirectOutputProject property, not an Id.
                    SetPropertyValue(() => new PropertySetter<IDeliveryDto>(this, nameof(ModelObject.DirectOutputProject)), projectDto, "DirectOutputProject");
                }

            }
        }

        /// <summary>
        /// Plain flags with no change notification; nothing in this class sets them.
        /// </summary>
        public bool AreDocumentsLoaded
        {
            get
            {
                return areDocumentsLoaded;
            }
            set
            {
                areDocumentsLoaded = value;
            }
        }
        public bool AreDocumentsChanged
        {
            get
            {
                return areDocumentsChanged;
            }
            set
            {
                areDocumentsChanged = value;
            }
        }

        /// <summary>
        /// Passes the DTO's list straight through. Assigning it raises no notification and does not
        /// touch AreDocumentsChanged.
        /// </summary>
        public List<DocumentDto> Documents
        {
            get
            {
                return ModelObject.Documents;
            }
            set
            {
                ModelObject.Documents = value;

            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Starts from a fresh DeliveryDto, so ModelObject is never null.
        /// </summary>
        public DeliveryViewModel()
        {
            delivery = new DeliveryDto();
        }
        /// <summary>
        /// Rejects null so that every property can read ModelObject without a check.
        /// </summary>
        public DeliveryViewModel(IDeliveryDto delivery)
        {
            if (delivery == null)
                throw new ArgumentNullException("delivery");
            this.delivery = delivery;
        }
        #endregion

        #region IViewModelObjectSettableId
        /// <summary>
        /// Zero and negative ids are ignored, and a real change is written without a notification.
        /// </summary>
        public void SetId(int newId)
        {
            if (newId > 0)
            {
                if (ModelObject.Id != newId)
                    ModelObject.Id = newId;
            }
        }
        #endregion

        public static readonly string[] EditableProperties = new string[0];

 
        public bool CanDeleteObject()
        {
            return CanDelete;
        }

        /// <summary>
        /// Every property name, known or not, is reported as read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            return true;
        }

        public override void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Items that belong to a list with notifications switched off raise nothing and skip
            // the EmployeeId sync below. Items without a list always raise.
            if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
                return;

            if (propertyName == "EmployeeId" || propertyName == "Employee")

            {
                if (propertyName == "EmployeeId" || propertyName == "Employee")
                {
                    // This reads the DTO's Employee, not the cached view model. An employee with
                    // Id 7 gives 7, and no employee gives -1.
                    ModelObject.EmployeeId = ModelObject?.Employee?.Id ?? -1;

                }
            }

            base.RaisePropertyChanged(propertyName);
        }
    }
}
