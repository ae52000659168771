namespace Jalvavel.Interfaces.SollaVio.API.Resp
{
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresPurchaseOrderInformation : fsresCommand
    {
        
        private string _purchaseOrderID;
        
        private string _pONumber;
        
        private System.Nullable<System.DateTime> _pODate;
        
        private string _referenceNumber;
        
        private string _confirmedWith;
        
        private string _orderedBy;
        
        private string _jobName;
        
        private string _jobLocation;
        
        private string _millSpecifications;
        
        private string _customerApplications;
        
        private string _maximumLiftCapability;
        
        private string _unloadInstructions;
        
        private string _specialInstructions;
        
        private string _bundleInstructions;
        
        private string _pOType;
        
        private string _shippingMethod;
        
        private string _fOB;
        
        private string _paymentTerms;
        
        private string _discountPercent;
        
        private string _freight;
        
        private string _adjustment;
        
        private string _remark;
        
        private string _groupName;
        
        private string _groupName2;
        
        private fsresCompanyData _vendor;
        
        private fsresCompanyData _shipTo;
        
        private fsresCompanyData _billTo;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string PurchaseOrderID
        {
            get
            {
                return this._purchaseOrderID;
            }
            set
            {
                this._purchaseOrderID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PONumber
        {
            get
            {
                return this._pONumber;
            }
            set
            {
                this._pONumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime PODate
        {
            get
            {
                if ((this._pODate.HasValue == true))
                {
                    return this._pODate.Value;
                }
                else
                {
                    return default(System.DateTime);
                }
            }
            set
            {
                this._pODate = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PODateSpecified
        {
            get
            {
                return this._pODate.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._pODate = default(System.Nullable<System.DateTime>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ReferenceNumber
        {
            get
            {
                return this._referenceNumber;
            }
            set
            {
                this._referenceNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ConfirmedWith
        {
            get
            {
                return this._confirmedWith;
            }
            set
            {
                this._confirmedWith = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string OrderedBy
        {
            get
            {
                return this._orderedBy;
            }
            set
            {
                this._orderedBy = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobName
        {
            get
            {
                return this._jobName;
            }
            set
            {
                this._jobName = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobLocation
        {
            get
            {
                return this._jobLocation;
            }
            set
            {
                this._jobLocation = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string MillSpecifications
        {
            get
            {
                return this._millSpecifications;
            }
            set
            {
                this._millSpecifications = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CustomerApplications
        {
            get
            {
                return this._customerApplications;
            }
            set
            {
                this._customerApplications = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string MaximumLiftCapability
        {
            get
            {
                return this._maximumLiftCapability;
            }
            set
            {
                this._maximumLiftCapability = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string UnloadInstructions
        {
            get
            {
                return this._unloadInstructions;
            }
            set
            {
                this._unloadInstructions = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SpecialInstructions
        {
            get
            {
                return this._specialInstructions;
            }
            set
            {
                this._specialInstructions = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string BundleInstructions
        {
            get
            {
                return this._bundleInstructions;
            }
            set
            {
                this._bundleInstructions = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string POType
        {
            get
            {
                return this._pOType;
            }
            set
            {
                this._pOType = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ShippingMethod
        {
            get
            {
                return this._shippingMethod;
            }
            set
            {
                this._shippingMethod = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string FOB
        {
            get
            {
                return this._fOB;
            }
            set
            {
                this._fOB = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PaymentTerms
        {
            get
            {
                return this._paymentTerms;
            }
            set
            {
                this._paymentTerms = value;
            }
        }
        
        /// <remarks/>
        public string DiscountPercent
        {
            get
            {
                return this._discountPercent;
            }
            set
            {
                this._discountPercent = value;
            }
        }
        
        /// <remarks/>
        public string Freight
        {
            get
            {
                return this._freight;
            }
            set
            {
                this._freight = value;
            }
        }
        
        /// <remarks/>
        public string Adjustment
        {
            get
            {
                return this._adjustment;
            }
            set
            {
                this._adjustment = value;
            }
        }
        
        /// <remarks/>
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string GroupName
        {
            get
            {
                return this._groupName;
            }
            set
            {
                this._groupName = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string GroupName2
        {
            get
            {
                return this._groupName2;
            }
            set
            {
                this._groupName2 = value;
            }
        }
        
        /// <remarks/>
        public fsresCompanyData Vendor
        {
            get
            {
                return this._vendor;
            }
            set
            {
                this._vendor = value;
            }
        }
        
        /// <remarks/>
        public fsresCompanyData ShipTo
        {
            get
            {
                return this._shipTo;
            }
            set
            {
                this._shipTo = value;
            }
        }
        
        /// <remarks/>
        public fsresCompanyData BillTo
        {
            get
            {
                return this._billTo;
            }
            set
            {
                this._billTo = value;
            }
        }
    }
}
