namespace Jalvavel.Interfaces.SollaVio.API.Resp
{
    using ValvoNia.Base.Extensions;
    using System;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProjectStatus_CutList
    {
        
        private string _cutListID;
        
        private string _cutListName;
        
        private System.DateTime _dateCreated;
        
        private System.DateTime _dateTimeCreated;
        
        private System.DateTime _dateTimeLastChange;
        
        private System.Nullable<System.DateTime> _dateRequired;
        
        private string _cuttingDetails;
        
        private string _totalCut;
        
        private string _totalInvalidated;
        
        private string _totalValidationRequired;
        
        private string _totalOnOrder;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CutListID
        {
            get
            {
                return this._cutListID;
            }
            set
            {
                this._cutListID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CutListName
        {
            get
            {
                return this._cutListName;
            }
            set
            {
                this._cutListName = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DateCreated
        {
            get
            {
                return this._dateCreated;
            }
            set
            {
                this._dateCreated = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateTimeCreated
        {
            get
            {
                return this._dateTimeCreated;
            }
            set
            {
                this._dateTimeCreated = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateTimeLastChange
        {
            get
            {
                return this._dateTimeLastChange;
            }
            set
            {
                this._dateTimeLastChange = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DateRequired
        {
            get
            {
                if ((this._dateRequired.HasValue == true))
                {
                    return this._dateRequired.Value;
                }
                else
                {
                    return default(System.DateTime);
                }
            }
            set
            {
                this._dateRequired = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateRequiredSpecified
        {
            get
            {
                return this._dateRequired.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._dateRequired = default(System.Nullable<System.DateTime>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CuttingDetails
        {
            get
            {
                return this._cuttingDetails;
            }
            set
            {
                this._cuttingDetails = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TotalCut
        {
            get
            {
                return this._totalCut;
            }
            set
            {
                this._totalCut = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TotalInvalidated
        {
            get
            {
                return this._totalInvalidated;
            }
            set
            {
                this._totalInvalidated = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TotalValidationRequired
        {
            get
            {
                return this._totalValidationRequired;
            }
            set
            {
                this._totalValidationRequired = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TotalOnOrder
        {
            get
            {
                return this._totalOnOrder;
            }
            set
            {
                this._totalOnOrder = value;
            }
        }
        
        /// <remarks/>
        public bool IsValid
        {
            get
            {
                return CuttingDetails.ToInt32(0) - TotalCut.ToInt32(0) - TotalInvalidated.ToInt32(0) > 0;
            }
        }
    }
}
