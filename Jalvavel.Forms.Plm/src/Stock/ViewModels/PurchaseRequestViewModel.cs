/*
 * Wraps a purchase request DTO so it can be shown and edited through change notifications. Plain
 * fields are read from the DTO and written back to it. The related contract, project, nesting and
 * status list are built as view models on first read, cached in fields, and pushed back to the DTO
 * as DTOs when set. Contract and Project exclude each other: storing one clears the other.
 * Reverting a property drops the matching cache. Raising a change first keeps the DTO's foreign
 * key ids in step, unless the owning list has its list change events turned off.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Fabjob;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    class PurchaseRequestViewModel : ViewModelObjectBase<IPurchaseRequestDto>, IReadOnlyPropertyObject, IViewModelObjectSettableId
    {
        public static readonly string[] EditableProperties = new string[0];

        /// <summary>
        /// The wrapped DTO. It is assigned only in a constructor and returned by ModelObject, so
        /// every property reads and writes this one instance.
        /// </summary>
        private IPurchaseRequestDto purchaseRequestDto;
        /// <summary>
        /// Caches for the related view models. Null means not built yet. OnPropertyReverting sets
        /// them back to null so the next read rebuilds them from the DTO.
        /// </summary>
        private ContractViewModel contract;
        private ProjectViewModel project;
        private NestingViewModel nesting;
        private PurchaseRequestStatusViewModelList statuses;

        /// <summary>
        /// Owning list, or null when the item stands alone. RaisePropertyChanged reads its
        /// RaiseListChangedEvents flag to decide whether notifications go out at all.
        /// </summary>
        internal PurchaseRequestViewModelList ViewModelList { get; set; }

        public bool HasError
        {
            get { return false; }
        }

        [TradKeyWord("Identifiant")]
        public override int Id { get { return this.ModelObject.Id; } }

        public string Number
        {
            get { return ModelObject.Number; }
            // Writes go through SetPropertyValue with a PropertySetter naming the DTO property,
            // unlike CompanyId below, which writes the DTO field directly.
            set => SetPropertyValue(() => new PropertySetter<IPurchaseRequestDto>(this, nameof(IPurchaseRequestDto.Number)), value, nameof(Number), true);
        }

        public int CompanyId
        {
            get { return ModelObject.CompanyId; }
            set
            {
                // The equality check means setting the same value raises no notification.
                if (this.ModelObject.CompanyId != value)
                {
                    this.ModelObject.CompanyId = value;
                    RaisePropertyChanged("CompanyId");
                }
            }
        }

        public DateTime CreationDateTime
        {
            get { return ModelObject.CreationDateTime; }
            set
            {
                if (this.ModelObject.CreationDateTime != value)
                {
                    this.ModelObject.CreationDateTime = value;
                    RaisePropertyChanged("CreationDateTime");
                }
            }
        }

        public PurchaseRequestStatusValue Status
        {
            get { return this.ModelObject.Status; }
            set
            {
                if (this.ModelObject.Status != value)
                {
                    this.ModelObject.Status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        public string Comment1
        {
            get { return this.ModelObject.Comment1; }
            set => SetPropertyValue(() => new PropertySetter<IPurchaseRequestDto>(this, nameof(IPurchaseRequestDto.Comment1)), value, nameof(Comment1), true);
        }

        public string Comment2
        {
            get { return this.ModelObject.Comment2; }
            set => SetPropertyValue(() => new PropertySetter<IPurchaseRequestDto>(this, nameof(IPurchaseRequestDto.Comment2)), value, nameof(Comment2), true);
        }

        public string Comment3
        {
            get { return this.ModelObject.Comment3; }
            set => SetPropertyValue(() => new PropertySetter<IPurchaseRequestDto>(this, nameof(IPurchaseRequestDto.Comment3)), value, nameof(Comment3), true);
        }

        public string ContractName
        {
            get
            {
                // Reads the DTO's contract, not the cached view model, so the value is null
                // whenever no contract is attached.
                var contract = ModelObject.Contract;
                if (contract == null)
                {
                    return null;
                }
                return contract.Name;
            }
        }

        public string ProjectName
        {
            get
            {
                var project = ModelObject.Project;
                if (project == null)
                {
                    return null;
                }
                return project.Name;
            }
        }

        public int? NestingNumber
        {
            get
            {
                // The return type is nullable so that a missing nesting gives null rather than 0.
                var nesting = ModelObject.Nesting;
                if (nesting == null)
                {
                    return null;
                }
                return nesting.Number;
            }
        }

        public FabjobStatusValue FabJobStatus
        {
            get { return this.ModelObject.FabJobStatus; }
        }

        public override IPurchaseRequestDto ModelObject { get { return this.purchaseRequestDto; } }

        [TradKeyWord("Demande d'approvisionnement")]
        public override string DisplayName { get { return this.Number; } }

        public string StatusLabel
        {
            get { return ModelObject.Status.GetTrad(); }
        }

        public ContractViewModel Contract
        {
            get
            {
                // Built lazily. When the DTO has no contract, the getter returns null and tries
                // again on the next read.
                if (this.contract == null)
                {
                    if (this.ModelObject.Contract != null)
                    {
                        this.contract = new ContractViewModel(this.ModelObject.Contract);
                    }
                }
                return this.contract;
            }
            set
            {
                if (this.contract != value)
                {
                    this.contract = value;
                    // The "as" cast gives null for any view model whose ModelObject is not a
                    // ContractDto, so such a value is stored on the DTO as no contract and does
                    // not clear Project.
                    ContractDto dto = null;
                    if (this.contract != null)
                    {
                        dto = this.contract.ModelObject as ContractDto;
                    }

                    // Project is cleared only when a contract is stored and SetPropertyValue
                    // reports a change. Clearing one leaves the other alone, so the Project and
                    // Contract setters do not loop.
                    if (SetPropertyValue(() => new PropertySetter<IPurchaseRequestDto>(this, nameof(IPurchaseRequestDto.Contract)), dto, nameof(Contract), true) && dto != null)
                    {
                        // Trace: setting Contract to X stores X and SetPropertyValue reports a
                        // change. Project is then set to null; its setter passes a null DTO, so
                        // its dto != null test fails and Contract is left alone.
                        this.Project = null;
                    }
                }
            }
        }

        public ProjectViewModel Project
        {
            get
            {
                if (this.project == null)
                {
                    if (ModelObject.Project != null)
                    {
                        this.project = new ProjectViewModel(this.ModelObject.Project);
                    }
                }
                return this.project;
            }
            set
            {
                if (this.project != value)
                {
                    // The cache is updated before SetPropertyValue runs. If the change is
                    // reverted, OnPropertyReverting nulls this field so the getter rebuilds it
                    // from the DTO.
                    this.project = value;
                    ProjectDto dto = null;
                    if (this.project != null)
                    {
                        dto = this.project.ModelObject as ProjectDto;
                    }

                    // This mirrors Contract: a project stored by a successful change clears the contract.
                    if (SetPropertyValue(() => new PropertySetter<IPurchaseRequestDto>(this, nameof(IPurchaseRequestDto.Project)), dto, nameof(Project), true) && dto != null)
                    {
                        this.Contract = null;
                    }
                }
            }
        }

        public NestingViewModel Nesting
        {
            get
            {
                if (this.nesting == null)
                {
                    if (ModelObject.Nesting != null)
                    {
                        this.nesting = new NestingViewModel(this.ModelObject.Nesting);
                    }
                }
                return this.nesting;
            }
            set
            {
                if (this.nesting != value)
                {
                    this.nesting = value;
                    // The null-conditional yields a null DTO when the nesting is cleared. Nesting
                    // has no link to Contract or Project, so nothing else is cleared.
                    var dto = this.nesting?.ModelObject as ZalneBex.Nesting.NestingDto;
                    SetPropertyValue(() => new PropertySetter<IPurchaseRequestDto>(this, nameof(IPurchaseRequestDto.Nesting)), dto, nameof(Nesting), true);
                }
            }
        }

        public PurchaseRequestStatusViewModelList PurchaseRequestStatuses
        {
            get
            {
                if (this.statuses == null)
                {
                    if (this.ModelObject.Statuses != null)
                    {
                        // The DTO's statuses are copied into a PurchaseRequestStatusDtoList before
                        // conversion. If the DTO has no statuses, the cache stays null.
                        this.statuses = PurchaseRequestStatusViewModelList.ToViewModelObjectList(new PurchaseRequestStatusDtoList(this.ModelObject.Statuses));
                    }
                }
                return this.statuses;
            }
            set
            {
                if (this.statuses != value)
                {
                    this.statuses = value;
                }
                // The DTO list is rebuilt even when the same instance is assigned again, so edits
                // made inside the list reach the DTO by reassigning it. Assigning null clears only
                // the cache; the DTO's Statuses keep their old value.
                if (this.statuses != null)
                {
                    // Items whose ModelObject is not a PurchaseRequestStatusDto become null
                    // entries after the "as" cast.
                    var statuses = this.statuses.Select(obj => obj.ModelObject as PurchaseRequestStatusDto);
                    this.ModelObject.Statuses = new PurchaseRequestStatusDtoList(statuses);
                }
            }
        }

        public PurchaseRequestProductionChange ProductionChange
        {
            get { return this.ModelObject.ProductionChange; }
            set => SetPropertyValue(() => new PropertySetter<IPurchaseRequestDto>(this, nameof(IPurchaseRequestDto.ProductionChange)), value, nameof(ProductionChange), true);
        }

        public PurchaseRequestViewModel()
        {
            // Starts from a fresh empty DTO, so ModelObject is never null.
            this.purchaseRequestDto = new PurchaseRequestDto();
        }

        public PurchaseRequestViewModel(IPurchaseRequestDto purchaseRequest)
        {
            if (purchaseRequest == null)
            {
                throw new ArgumentNullException("purchaseRequest");
            }
            this.purchaseRequestDto = purchaseRequest;
        }

        public override void OnPropertyReverting(string propertyName)
        {
            // The base handling runs first. Then only the cache for the named relation is dropped;
            // any other property name reaches the base alone.
            base.OnPropertyReverting(propertyName);
            if (propertyName == ("Contract"))
            {
                this.contract = null;
                return;
            }
            if (propertyName == ("Project"))
            {
                this.project = null;
                return;
            }
            if (propertyName == ("Nesting"))
            {
                this.nesting = null;
            }
        }

        public void SetId(int newId)
        {
            // Only positive ids are applied. Zero or negative values are ignored, an equal id
            // skips the write, and no change notification is raised in any case.
            if (newId > 0)
            {
                if (ModelObject.Id != newId)
                {
                    ModelObject.Id = newId;
                }
            }
        }

        public bool CanDeleteObject()
        {
            // Only requests in the Cleared status refuse deletion; every other status allows it.
            return this.Status != PurchaseRequestStatusValue.Cleared;
        }

        public bool IsReadOnlyProperty(string propertyName)
        {
            if (this.ViewModelList != null)
            {
                var allowEditing = this.ViewModelList.IsReadOnly;
                return true;
            }
            return true;
        }

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.ViewModelList != null)
            {
                // With list events turned off, the method returns before the id sync and the base
                // call, so both the notification and the ContractId, ProjectId or NestingId update
                // are skipped.
                if (this.ViewModelList.RaiseListChangedEvents == false)
                {
                    return;
                }
            }
            if (propertyName == ("Contract"))
            {
                // Keeps the foreign key in step with the attached DTO. For example, a contract
                // with Id 7 sets ContractId to 7, and no contract sets it to null. The same holds
                // for Project and Nesting below.
                this.ModelObject.ContractId = this.ModelObject?.Contract?.Id;
            }
            else if (propertyName == ("Project"))
            {
                this.ModelObject.ProjectId = this.ModelObject?.Project?.Id;
            }
            else if (propertyName == ("Nesting"))
            {
                this.ModelObject.NestingId = this.ModelObject?.Nesting?.Id;
            }
            // Every property name reaches the base notification once the id sync is done,
            // including names other than the three relations.
            base.RaisePropertyChanged(propertyName);
        }
    }
}
