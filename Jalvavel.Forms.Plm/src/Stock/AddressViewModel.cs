/*
 * Wraps an address DTO as a row object whose properties read straight from that DTO on each
 * access, so the row shows the DTO's current values. When the owning AddressViewModelList inserts
 * the row, it sets ViewModelList, and the row checks that list before raising change
 * notifications. Every property is reported read-only, and deletion is refused.
 */
using System;
using ValvoNia.Base.Data;
using ValvoNia.Base.Attributes;
using ZalneBex.Base;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model.ViewModels;
using ValvoNia.Base.Extensions;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Stock
{
    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class AddressViewModel : ViewModelObjectBase<IAddressDto>, IReadOnlyPropertyObject, IAddressViewModelObjectBase
    {
        /// <summary>
        /// Set once by the constructor and never null afterwards; every getter reaches it through
        /// ModelObject.
        /// </summary>
        private IAddressDto address;

        internal AddressViewModelList ViewModelList { get; set; }
        public bool HasError { get { return false; } }
        public override int Id
        {
            // A DTO without an Id yields 0, so several addresses lacking an Id all report Id 0.
            get { return ModelObject.Id.GetValueOrDefault(); }
        }
        public string Label
        {
            get { return ModelObject.Label; }
        }
        public override IAddressDto ModelObject
        {
            get { return address; }
        }
        [TradKeyWord("Intitule adresse")]
        public override string DisplayName
        {
            get { return ModelObject.Label; }
        }

        [TradKeyWord("Origine")]
        public string ScopeText
        {
            get { return ModelObject.Scope.GetTrad(); }
        }

        [TradKeyWord("Adresse")]
        [DefaultWidth(300)]
        public string FullAddress
        {
            get { return ModelObject.FullAddress; }
        }

        public AddressViewModel(IAddressDto address)
        {
            // A null DTO is rejected here, so the getters below can dereference ModelObject
            // without checks.
            if (address is null)
                throw new ArgumentNullException(aps.aicm(250275));

            this.address = address;
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// Returns true for any property name, whether or not the row belongs to a list, so no
        /// address field is editable.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null)
            {
                var isReadOnlyList = ViewModelList.IsReadOnly;
                return true;
            }
            return true;
        }

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Notifications are dropped while the owning list has RaiseListChangedEvents turned
            // off; a row outside any list always notifies.
            if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
                return;
            base.RaisePropertyChanged(propertyName);
        }
    }
}
