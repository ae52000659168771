/*
 * Wraps a contract DTO as a view model that can't be edited, with Id, Name and Description read
 * straight from the wrapped object, which the constructor requires to be non-null. The owning
 * ContractViewModelList, when set, decides whether change notifications go out. Every property is
 * reported read-only and deletion is always refused.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using Jalvavel.Forms.Base;
using ZalneBex.ProjectManager;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    class ContractViewModel : ViewModelObjectBase<IContractDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// While null, RaisePropertyChanged forwards every notification to the base.
        /// </summary>
        internal ContractViewModelList ViewModelList { get; set; }

        public bool HasError => false;

        public override int Id => ModelObject.Id;

        public string Name => ModelObject.Name;

        public string Description => ModelObject.Description;

        /// <summary>
        /// Empty, so no contract property is listed as editable, in line with IsReadOnlyProperty.
        /// </summary>
        public static readonly string[] EditableProperties = new string[] { };

        public override IContractDto ModelObject { get { return _model; } }

        private readonly IContractDto _model;

        [TradKeyWordAttribute("Contrat")]
        public override string DisplayName => Name;

        public ContractViewModel(IContractDto contract)

        {
            if (contract == null)
            {
                throw new ArgumentNullException("contract");
            }

            _model = contract;
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// Returns true in every case, whether or not a list is attached or read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null)
            {
                if (ViewModelList.IsReadOnly)
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Drops the notification while the owning list has RaiseListChangedEvents set to false.
        /// Without a list, it always forwards to the base.
        /// </summary>
        public override void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (ViewModelList != null)
                if (ViewModelList.RaiseListChangedEvents == false)
                    return;

            base.RaisePropertyChanged(propertyName);
        }
    }
}
