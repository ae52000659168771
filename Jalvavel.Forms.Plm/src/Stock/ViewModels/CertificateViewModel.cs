/*
 * Wraps certificate DTOs in bindable view models and groups them in a list that can be flagged
 * read-only. CertificateViewModelList.ToViewModelObjectList builds one CertificateViewModel per
 * DTO, and InsertItem gives each item a reference back to its list. Each view model reads its
 * scalar values straight from the DTO and writes most of them through SetPropertyValue. It also
 * wraps the supplier, country, certificate type and trackings in child view models, built on first
 * read and then cached. Through the back-reference, an item skips change notifications while its
 * list has RaiseListChangedEvents turned off.
 */
using ValvoNia.Base.Attributes;
using ZalneBex.Base;
using ZalneBex.Stock;
using ValvoNia.Base.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base.Collections;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class CertificateViewModelList : ViewModelObjectList<CertificateViewModel, ICertificateDto>
    {
        private readonly bool m_ready_only;
        public bool IsReadOnly => m_ready_only;

        public CertificateViewModelList(bool readOnly = false)
        {
            m_ready_only = readOnly;
        }

        /// <summary>
        /// Sets the back-reference before the base insert, so any item that reaches the list
        /// through InsertItem can already find its list when it raises change notifications or
        /// answers IsReadOnlyProperty.
        /// </summary>
        protected override void InsertItem(int index, CertificateViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Returns null when dtoList is null, and an empty list when the sequence holds no items.
        /// Otherwise each DTO gets its own view model, in enumeration order and with the same
        /// isValuationEnabled value; for example, three DTOs give a three-item list.
        /// </summary>
        internal static CertificateViewModelList ToViewModelObjectList(IEnumerable<ICertificateDto> dtoList, bool isValuationEnabled, bool readOnly = false)
        {
            CertificateViewModelList list = null;
            if (dtoList != null)
            {
                list = new CertificateViewModelList(readOnly);
                foreach (var dto in dtoList)
                {
                    list.Add(new CertificateViewModel(isValuationEnabled,dto));
                }
            }
            return list;
        }
    }

    [DebuggerDisplay("Id={this.Id}, Name={this.Number}, CompanyId={this.CompanyId}, CertificateType={this.CertificateType}")]
    internal class CertificateViewModel : ViewModelObjectBase<ICertificateDto> , IReadOnlyPropertyObject
    {

        /// <summary>
        /// Each cached child view model is built on first read from the matching DTO member and
        /// then reused. A later replacement of that DTO member is therefore not seen until the
        /// field is changed through the property setter.
        /// </summary>
        private CertificateViewModelList _viewModelList;
        private ICertificateDto _modelObject;
        private TrackingViewModelList _trackingVMList;
        private SupplierViewModel m_supplierVM;
        private CountryViewModel m_countryVM;

        internal CertificateViewModelList ViewModelList { get => _viewModelList; set => _viewModelList = value; }
        public bool HasError => false;

        /// <summary>
        /// Document Flag for the object
        /// </summary>
        public int DocumentFlag => ModelObject.DocumentFlag;

        public override int Id => ModelObject.Id;

        /// <summary>
        /// Read from the DTO; writes go through SetPropertyValue with a PropertySetter bound to
        /// this view model, as for the date properties below.
        /// </summary>
        public string Number
        {
            get => ModelObject.Number;
            set { SetPropertyValue(()=>new PropertySetter<ICertificateDto>(this, global::aps.aicm(256643)), value); }
        }

        /// <summary>
        /// Unlike Number, the setter writes the DTO directly and raises the notification only when
        /// the value differs, so assigning the current id does nothing.
        /// </summary>
        public int CompanyId { get => ModelObject.CompanyId;
            set
            {
                if (ModelObject.CompanyId != value)
                {
                    ModelObject.CompanyId = value;
                    RaisePropertyChanged(global::aps.aicm(256650));
                }
            }
        }

        public DateTime? ShippingDateTime
        {
            get => ModelObject.ShippingDateTime;
            set { SetPropertyValue(()=>new PropertySetter<ICertificateDto>(this, global::aps.aicm(256596)), value); }
        }

        public DateTime? ControlDateTime
        {
            get => ModelObject.ControlDateTime;
            set { SetPropertyValue(()=>new PropertySetter<ICertificateDto>(this, global::aps.aicm(256613)), value); }
        }

        /// <summary>
        /// Held only on the view model and never written to the DTO, so a new view model built over
        /// the same DTO starts with null here.
        /// </summary>
        private string m_HeatNumbers;
        public string HeatNumbers { get => m_HeatNumbers; set { if (m_HeatNumbers != value) {
                    m_HeatNumbers = value;
                    RaisePropertyChanged(global::aps.aicm(256693));
                } } }

        public SupplierViewModel Supplier
        {
            // While the DTO has no supplier this returns null, and the wrapping is tried again on
            // the next read.
            get
            {
                if (m_supplierVM == null)
                {
                    if (ModelObject.Supplier != null)
                    {
                        m_supplierVM = new SupplierViewModel(ModelObject.Supplier);
                    }
                }
                return m_supplierVM;
            }
            // A supplier view model whose ModelObject is not a SupplierDto is passed on as null,
            // which has the same effect as clearing the supplier.
            set
            {
                if (m_supplierVM != value)
                {
                    m_supplierVM = value;
                        SupplierDto supplier = null;
                        if (m_supplierVM != null)
                        {
                            supplier = m_supplierVM.ModelObject as SupplierDto;
                        }
                    SetPropertyValue(() => new PropertySetter<ICertificateDto>(this, global::aps.aicm(256705)), supplier);
                }
            }
        }

        /// <summary>
        /// Reads the DTO directly instead of the cached Supplier view model, so reading it never
        /// creates one.
        /// </summary>
        public string SupplierName
        {
            get
            {
                var supplier = ModelObject.Supplier;
                if (supplier == null) return null;
                return supplier.Name;
            }
        }

        
        public TrackingViewModelList Trackings
        {
            // Wrappers are built with this certificate's valuation setting. The result is null
            // while the DTO has no tracking list.
            get
            {
                if (_trackingVMList == null)
                {
                    if (ModelObject.Trackings != null)
                    {
                        _trackingVMList = TrackingViewModelList.ToViewModelObjectList(ModelObject.Trackings, m_valuationEnabled);
                    }
                }
                return _trackingVMList;
            }
            // The DTO receives a fresh List<TrackingDto> copied from the wrappers, so later
            // changes to the view-model list do not reach the DTO until the property is set again.
            // Entries whose ModelObject is not a TrackingDto become null items. Setting null
            // clears the cache but leaves ModelObject.Trackings as it was, so the next read
            // rebuilds wrappers from it. No change notification is raised here.
            set
            {
                if (_trackingVMList != value)
                {
                    _trackingVMList = value;
                }
                List<TrackingDto> trackings = null;
                if (_trackingVMList != null)
                {
                    trackings = new List<TrackingDto>(_trackingVMList.Select(obj => obj.ModelObject as TrackingDto));
                    this.ModelObject.Trackings= new List<TrackingDto>(trackings); 
                }
                
            }
        }

        /// <summary>
        /// Taken from the DTO's certificate type and independent of the cached CertificateType view
        /// model.
        /// </summary>
        public string CertificateTypeDisplayText {
            get
            {
                IEnumValueDto ct = ModelObject.CertificateType;
                if (ct == null) return null;
                return ct.TranslatedText;
            }
        }

        public CountryViewModel Country
        {
            get
            {
                if (m_countryVM == null)
                {
                    if (ModelObject.Country != null)
                    {
                        m_countryVM = new CountryViewModel(ModelObject.Country); 
                    }

                }
                return m_countryVM;
            }
            // Besides the Country object, CountryId gets the new country's Id. It becomes null
            // when the country is cleared or the view model does not wrap a CountryDto, so both
            // DTO members stay in step.
            set
            {
                if (m_countryVM != value)
                {
                    m_countryVM = value;
                        CountryDto cnt = null;
                        if (m_countryVM != null)
                        {
                            cnt = m_countryVM.ModelObject as CountryDto;
                        }
                    SetPropertyValue(() => new PropertySetter<ICertificateDto>(this, global::aps.aicm(256615)), cnt);
                    ModelObject.CountryId = cnt?.Id; 
                }
            }
        }


        public string CountryName
        {
            get
            {
                var cnt = ModelObject.Country;
                if (cnt == null) return null;
                return cnt.Name;
            }
        }

        public override ICertificateDto ModelObject { get => _modelObject; }
       
        [TradKeyWord("Certificat")]
        public override string DisplayName => this.Number;

        private EnumValueViewModel m_certificateTypeVM;
        /// <summary>
        /// Fixed at construction; used only when building the trackings list.
        /// </summary>
        private readonly bool m_valuationEnabled;

        public EnumValueViewModel CertificateType
        {
            get
            {
                if (m_certificateTypeVM == null)
                {
                    if (ModelObject.CertificateType != null)
                    {
                        m_certificateTypeVM = new EnumValueViewModel(ModelObject.CertificateType);
                    }
                }
                return m_certificateTypeVM;
            }
            // As with Supplier, a view model whose ModelObject is not an EnumValueDto is passed on
            // as null.
            set
            {
                if (m_certificateTypeVM != value)
                {
                    m_certificateTypeVM = value;
                        EnumValueDto certfType = null;
                        if (m_certificateTypeVM != null)
                        {
                            certfType = m_certificateTypeVM.ModelObject as EnumValueDto;
                        }
                    SetPropertyValue(() => new PropertySetter<ICertificateDto>(this, global::aps.aicm(256663)), certfType);
                }
            }
        }

        /// <summary>
        /// Starts over a new CertificateDto owned by this view model.
        /// </summary>
        public CertificateViewModel(bool isValuationEnabled) 
        {
            m_valuationEnabled = isValuationEnabled;
            _modelObject= new CertificateDto();
            
        }
        /// <summary>
        /// Wraps the given DTO without copying it, so edits made through this view model change
        /// that same object; null is rejected.
        /// </summary>
        public CertificateViewModel(bool isValuationEnabled, ICertificateDto certificate)
        {
            if (certificate == null) throw new ArgumentNullException(global::aps.aicm(256711));
            m_valuationEnabled=isValuationEnabled;
            _modelObject = certificate;
        }
        /// <summary>
        /// Reading Trackings may first build the wrapper list from the DTO. A null list fails the
        /// Count check, because the lifted comparison null &gt; 0 is false. For each tracking whose
        /// DTO has a certificate, that certificate's Documents is set to null; trackings without
        /// one are skipped.
        /// </summary>
        public void ClearDocuments()
        {
            var list = this.Trackings;
            if (list?.Count > 0)
            {
                foreach (TrackingViewModel tracking in this.Trackings)
                {
                    if(tracking.ModelObject.Certificate!=null)
                    tracking.ModelObject.Certificate.Documents = null;
                }
            }
        }


        /// <summary>
        /// Returns false for every certificate.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// Returns true for every property name, whether or not the item belongs to a list and
        /// whatever that list's IsReadOnly flag is.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null)
            {
                var isreadonly = ViewModelList.IsReadOnly;
                return true;

            }
            return true;
        }

        /// <summary>
        /// Drops the notification while the owning list has RaiseListChangedEvents off; an item
        /// with no list always notifies.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if(ViewModelList!=null)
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
