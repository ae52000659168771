namespace Jalvavel.Interfaces.SollaVio.API.Resp
{
    using System.Xml;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresCompanyData
    {
        
        private string _companyName;
        
        private string _companyCode;
        
        private System.Nullable<fsresCompanyDataFirmType> _firmType;
        
        private string _phoneNumber;
        
        private string _faxNumber;
        
        private string _emailAddress;
        
        private string _notes;
        
        private fsresAddressInfo _billingAddress;
        
        private fsresAddressInfo _shippingAddress;
        
        private fsresContactInfo _contact;
        
        private System.Xml.XmlElement[] _any;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CompanyName
        {
            get
            {
                return this._companyName;
            }
            set
            {
                this._companyName = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CompanyCode
        {
            get
            {
                return this._companyCode;
            }
            set
            {
                this._companyCode = value;
            }
        }
        
        /// <remarks/>
        public fsresCompanyDataFirmType FirmType
        {
            get
            {
                if ((this._firmType.HasValue == true))
                {
                    return this._firmType.Value;
                }
                else
                {
                    return fsresCompanyDataFirmType.Architect;
                }
            }
            set
            {
                this._firmType = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FirmTypeSpecified
        {
            get
            {
                return this._firmType.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._firmType = default(System.Nullable<fsresCompanyDataFirmType>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PhoneNumber
        {
            get
            {
                return this._phoneNumber;
            }
            set
            {
                this._phoneNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string FaxNumber
        {
            get
            {
                return this._faxNumber;
            }
            set
            {
                this._faxNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string EmailAddress
        {
            get
            {
                return this._emailAddress;
            }
            set
            {
                this._emailAddress = value;
            }
        }
        
        /// <remarks/>
        public string Notes
        {
            get
            {
                return this._notes;
            }
            set
            {
                this._notes = value;
            }
        }
        
        /// <remarks/>
        public fsresAddressInfo BillingAddress
        {
            get
            {
                return this._billingAddress;
            }
            set
            {
                this._billingAddress = value;
            }
        }
        
        /// <remarks/>
        public fsresAddressInfo ShippingAddress
        {
            get
            {
                return this._shippingAddress;
            }
            set
            {
                this._shippingAddress = value;
            }
        }
        
        /// <remarks/>
        public fsresContactInfo Contact
        {
            get
            {
                return this._contact;
            }
            set
            {
                this._contact = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any
        {
            get
            {
                return this._any;
            }
            set
            {
                this._any = value;
            }
        }
    }
}
