/*
 * Wraps price enquiry DTOs in view models for data binding, and gathers them in a list whose
 * read-only flag is set once when the list is built. The list's static factory makes one view
 * model per DTO, and InsertItem links each item back to its list. Each item then asks that list
 * whether it is read-only and whether change notifications should be dropped. Property reads go
 * straight to the DTO, and writes pass through SetPropertyValue. Project and Contract are cached
 * view models, built lazily from the DTO, that exclude each other and are discarded when those
 * properties are reverted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    internal class PriceEnquiryViewModelList
        : Jalvavel.Processes.Api.Model.ViewModels.ViewModelObjectList<PriceEnquiryViewModel, IPriceEnquiryDto>
    {
        /// <summary>
        /// Fixed at construction and shared by every item in the list, because items read it
        /// through their back-reference rather than holding their own copy.
        /// </summary>
        private readonly bool isReadOnly;
        public bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        public PriceEnquiryViewModelList(bool readOnly = false)
        {
            isReadOnly = readOnly;
        }

        /// <summary>
        /// The back-reference is set before the base insert, so IsReadOnlyProperty and
        /// RaisePropertyChanged on the item consult this list from the moment it is inserted.
        /// </summary>
        protected override void InsertItem(int index, PriceEnquiryViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// A null dtoList returns null, not an empty list, so callers must check the result. An
        /// empty sequence gives an empty list. A null element makes the item constructor throw
        /// ArgumentNullException.
        /// </summary>
        internal static PriceEnquiryViewModelList ToViewModelObjectList(IEnumerable<IPriceEnquiryDto> dtoList, bool readOnly = false)
        {
            PriceEnquiryViewModelList viewModelObjectList = null;
            if (dtoList != null)
            {
                viewModelObjectList = new PriceEnquiryViewModelList(readOnly);
                foreach (IPriceEnquiryDto dto in dtoList)
                {
                    viewModelObjectList.Add(new PriceEnquiryViewModel(dto));
                }
            }
            return viewModelObjectList;
        }
    }

    /// <summary>
    /// A view model over one DTO. Getters read the DTO on each call, so values always reflect its
    /// current state rather than a copy.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    internal class PriceEnquiryViewModel : ViewModelObjectBase<IPriceEnquiryDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Set by the owning list's InsertItem. When null, the object is never read-only and its
        /// property notifications are always raised.
        /// </summary>
        private PriceEnquiryViewModelList viewModelList;
        internal PriceEnquiryViewModelList ViewModelList
        {
            get { return viewModelList; }
            set { viewModelList = value; }
        }

        /// <summary>
        /// Never null, because the constructor rejects null.
        /// </summary>
        private readonly IPriceEnquiryDto priceEnquiry;
        /// <summary>
        /// Project and contract caches. They stay null until the getter first finds a DTO value,
        /// and they are reset to null by OnPropertyReverting.
        /// </summary>
        private ProjectViewModel project;
        private ContractViewModel contract;

        /// <summary>
        /// Always false, so this object never reports an error.
        /// </summary>
        public bool HasError { get { return false; } }

        public override int Id { get { return ModelObject.Id; } }

        public override IPriceEnquiryDto ModelObject => priceEnquiry;

        [TradKeyWord("Demande de prix")]
        public override string DisplayName { get { return ModelObject.Number; } }

        public int CompanyId
        {
            get { return ModelObject.CompanyId; }
            set
            {
                SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(CompanyId)),
                    value, nameof(CompanyId), true);
            }
        }

        public string Number
        {
            get { return ModelObject.Number; }
            set
            {
                SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(Number)),
                    value, nameof(Number), true);
            }
        }

        /// <summary>
        /// Null when the DTO has no project, because of the null-conditional access.
        /// </summary>
        public string ProjectName { get { return ModelObject.Project?.Name; } }

        public ProjectViewModel Project
        {
            get
            {
                // Built only once and then reused. A later change to ModelObject.Project alone is
                // not picked up until the cache is cleared by a revert.
                if (project == null && ModelObject.Project != null)
                {
                    project = new ProjectViewModel(ModelObject.Project);
                }
                return project;
            }
            set
            {
                // Uses reference comparison against the cached view model, so assigning the same
                // instance does nothing.
                if (project != value)
                {
                    // The cache is replaced before SetPropertyValue runs, whatever that call
                    // returns.
                    project = value;
                    ProjectDto projectDto = null;
                    if (project != null)
                    {
                        // A project whose ModelObject is not a ProjectDto is passed on as null.
                        projectDto = project.ModelObject as ProjectDto;
                    }
                    if (SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(Project)),
                        projectDto, nameof(Project), true))
                    {
                        // Keeps the foreign key in step with the object. A null project sets
                        // ProjectId to null.
                        ModelObject.ProjectId = projectDto?.Id;
                        // A project and a contract exclude each other. For example, setting
                        // Project to P stores P.Id and then calls the Contract setter with null.
                        // Because that setter gets a null DTO, it does not set Project back to
                        // null, so the recursion ends after one step.
                        if (projectDto != null)
                        {
                            Contract = null;
                        }
                    }
                }
            }
        }

        public string ContractName { get { return ModelObject.Contract?.Name; } }

        public ContractViewModel Contract
        {
            get
            {
                if (contract == null && ModelObject.Contract != null)
                {
                    contract = new ContractViewModel(ModelObject.Contract);
                }
                return contract;
            }
            set
            {
                if (contract != value)
                {
                    contract = value;
                    ContractDto contractDto = null;
                    if (contract != null)
                    {
                        contractDto = contract.ModelObject as ContractDto;
                    }
                    // Follows the same order as the Project setter: cache, then SetPropertyValue,
                    // then the foreign key, then the exclusion.
                    if (SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(Contract)),
                        contractDto, nameof(Contract), true))
                    {
                        ModelObject.ContractId = contractDto?.Id;
                        if (contractDto != null)
                        {
                            // Clearing Project here passes a null DTO, so it does not clear
                            // Contract again, which would loop.
                            Project = null;
                        }
                    }
                }
            }
        }

        public DateTime? DeliveryDate
        {
            get { return ModelObject.DeliveryDate; }
            set
            {
                // Nullable Equals compares the wrapped values. For example, null against null or
                // the same date counts as equal, and then SetPropertyValue is skipped.
                if (!ModelObject.DeliveryDate.Equals(value))
                {
                    SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(DeliveryDate)),
                            value, nameof(DeliveryDate), true);
                }
            }
        }

        public string ResponseDeadline
        {
            get { return ModelObject.ResponseDeadline; }
            set
            {
                SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(ResponseDeadline)),
                    value, nameof(ResponseDeadline), true);
            }
        }

        public PriceEnquiryStatusValue Status
        {
            get { return ModelObject.Status; }
            set
            {
                SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(Status)),
                    value, nameof(Status), true);
                // IntStatus is a numeric view of Status, so bindings to it must be told about the
                // change. Only Pending (in progress) and Closed raise that notification.
                switch (value)
                {
                    case PriceEnquiryStatusValue.Pending:
                        RaisePropertyChanged(nameof(IntStatus));
                        break;
                    case PriceEnquiryStatusValue.Closed:
                        RaisePropertyChanged(nameof(IntStatus));
                        break;
                }
            }
        }

        /// <summary>
        /// Read from the DTO on every access, so the label is not cached.
        /// </summary>
        public string StatusLabel { get { return ModelObject.Status.GetTrad(); } }

        public int IntStatus
        {
            get { return (int)Status; }
            set
            {
                // Goes through the Status setter, so setting IntStatus to the number of Closed
                // stores Closed and raises the IntStatus change there.
                Status = value.ToEnumType<PriceEnquiryStatusValue>();
            }
        }

        public string Comment1
        {
            get { return ModelObject.Comment1; }
            set
            {
                SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(Comment1)),
                    value, nameof(Comment1), true);
            }
        }

        public string Comment2
        {
            get { return ModelObject.Comment2; }
            set
            {
                SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(Comment2)),
                    value, nameof(Comment2), true);
            }
        }

        public string Comment3
        {
            get { return ModelObject.Comment3; }
            set
            {
                SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(Comment3)),
                    value, nameof(Comment3), true);
            }
        }

        /// <summary>
        /// These audit fields have getters only; this view model gives no way to change them.
        /// </summary>
        public DateTime? CreationDateTime { get { return ModelObject.CreationDateTime; } }

        public string CreationUserName { get { return ModelObject.CreationUserName; } }

        public DateTime? ModificationDateTime { get { return ModelObject.ModificationDateTime; } }

        public string ModificationUserName { get { return ModelObject.ModificationUserName; } }

        #region Associated objects

        public bool HasDetails { get { return ModelObject.HasDetails; } }

        #endregion

        public PriceEnquiryProductionChange ProductionChange
        {
            get { return ModelObject.ProductionChange; }
            set
            {
                SetPropertyValue(() => new PropertySetter<IPriceEnquiryDto>(this, nameof(ProductionChange)),
                    value, nameof(ProductionChange), true);
            }
        }

        /// <summary>
        /// Rejects null here, so every other member can use ModelObject without checking it.
        /// </summary>
        public PriceEnquiryViewModel(IPriceEnquiryDto priceEnquiry)
        {
            if (priceEnquiry == null)
            {
                throw new ArgumentNullException(nameof(priceEnquiry));
            }
            this.priceEnquiry = priceEnquiry;
        }

        /// <summary>
        /// Calls the base first, then drops the cached Project or Contract view model. The next
        /// getter then rebuilds it from the reverted DTO instead of returning the stale one.
        /// </summary>
        public override void OnPropertyReverting(string propertyName)
        {
            base.OnPropertyReverting(propertyName);
            switch (propertyName)
            {
                case nameof(Project):
                    project = null;
                    break;
                case nameof(Contract):
                    contract = null;
                    break;
            }
        }

        /// <summary>
        /// Only the Closed status blocks deletion, and every other status allows it.
        /// </summary>
        public bool CanDeleteObject()
        {
            switch (Status)
            {
                case PriceEnquiryStatusValue.Closed:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// propertyName is ignored, so the list's flag applies to every property at once. An object
        /// that is in no list is always editable.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null)
            {
                return ViewModelList.IsReadOnly;
            }
            return false;
        }

        /// <summary>
        /// When the owning list has RaiseListChangedEvents turned off, notifications are discarded,
        /// not delayed. Nothing replays them when raising is turned back on.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (ViewModelList != null)
            {
                if (!ViewModelList.RaiseListChangedEvents)
                {
                    return;
                }
            }
            base.RaisePropertyChanged(propertyName);
        }
    }
}
