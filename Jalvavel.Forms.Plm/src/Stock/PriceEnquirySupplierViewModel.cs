/*
 * Wraps one supplier DTO in a price-enquiry view model that exposes the DTO's fields and keeps its
 * own selection flag. A supplier is in error when it is selected, has no auto-number and its order
 * number is blank. That error is reported only through the IDataErrorInfo indexer for the empty
 * column name. Edits go through SetPropertyValue with small setter factories. Whether a property
 * is editable, and whether change notifications are raised, depends on the owning list set in
 * ViewModelList.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    class PriceEnquirySupplierViewModel : ViewModelObjectBase<IPriceEnquirySupplierDto>, IReadOnlyPropertyObject, SolveVanDataErrorInfo, IDataErrorInfo
    {
        internal PriceEnquirySupplierViewModelList ViewModelList { get; set; }

        /// <summary>
        /// Example: Selected=true, HasOrderAutoNumber=false, NewOrderNumber="  " gives true.
        /// Unselecting, setting the auto-number flag or entering a number clears it.
        /// </summary>
        public bool HasError => (Selected && !HasOrderAutoNumber && string.IsNullOrWhiteSpace(NewOrderNumber));

        public override int Id => ModelObject.SupplierId;

        readonly IPriceEnquirySupplierDto modelObject;
        public override IPriceEnquirySupplierDto ModelObject => modelObject;

        [TradKeyWord("Fournisseur")]
        public override string DisplayName => ModelObject.SupplierName;

        public int SupplierId => ModelObject.SupplierId;
        public string SupplierReference
        {
            get { return ModelObject.SupplierReference; }
            set { SetPropertyValue(SupplierReferenceSetter, value, nameof(SupplierReference), true); }
        }

        public string SupplierName => ModelObject.SupplierName;

        public int? PriceEnquiryId => ModelObject.PriceEnquiryId;

        public string NewOrderNumber
        {
            get { return ModelObject.NewOrderNumber; }
            // The value is upper-cased before it is stored, so "ab12" is stored as "AB12"; the ?.
            // keeps null as null.
            set { SetPropertyValue(NewOrderNumberSetter, value?.ToUpper(), nameof(NewOrderNumber), true); }
        }

        private bool _selected;
        public bool Selected
        {
            get => _selected;
            set
            {
                if (_selected != value)
                {
                    _selected = value;
                    RaisePropertyChanged(nameof(Selected));
                    // HasError is computed from Selected, so bindings on it are told to re-read it
                    // as well.
                    RaisePropertyChanged(nameof(HasError));
                }
            }
        }

        public bool HasOrderAutoNumber { get; set; }
        public bool AllowSavingIfError => false;

        /// <summary>
        /// The object-level error is the indexer's answer for the empty column name.
        /// </summary>
        public string Error => this[""];

        public string this[string columnName]
        {
            get
            {
                // Only the empty column name can report the error; every named column returns
                // null, so no single cell is flagged.
                return (columnName == "" && HasError) ? Traduction.TradWord("Erreur") : null;
            }
        }

        public PriceEnquirySupplierViewModel(IPriceEnquirySupplierDto supplier)
        {
            if (supplier == null)
                throw new ArgumentNullException(nameof(supplier));

            modelObject = supplier;
        }

        public void InvertSelection()
        {
            Selected = !Selected;
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        public bool IsReadOnlyProperty(string propertyName)
        {
            // A read-only owning list locks every property, Selected included.
            if (ViewModelList != null && ViewModelList.IsReadOnly)
                return true;

            // Properties other than the two cases below stay read-only.
            bool rc = true;

            switch (propertyName)
            {
                case nameof(Selected):
                    rc = false;
                    break;
                case nameof(NewOrderNumber):
                    // The order number is editable only when no auto-number applies, which matches
                    // HasError requiring a typed number in exactly that case.
                    if (!HasOrderAutoNumber)
                        rc = false;
                    break;
            }
            return rc;
        }

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // While the owning list has RaiseListChangedEvents off, item notifications are dropped
            // too, including the HasError one raised from Selected. An item with no list always
            // notifies.
            if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
                return;

            base.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Setter factories passed to SetPropertyValue; the string names a path through the
        /// modelObject field.
        /// </summary>
        IPropertySetter SupplierReferenceSetter()
        {
            return new PropertySetter<IPriceEnquirySupplierDto>(this, "modelObject.SupplierReference");
        }

        IPropertySetter NewOrderNumberSetter()
        {
            return new PropertySetter<IPriceEnquirySupplierDto>(this, "modelObject.NewOrderNumber");
        }
    }
}
