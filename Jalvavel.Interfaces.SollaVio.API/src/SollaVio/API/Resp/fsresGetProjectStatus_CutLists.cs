namespace Jalvavel.Interfaces.SollaVio.API.Resp
{
    using ValvoNia.Base.Extensions;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProjectStatus_CutLists
    {
        
        private string _cutLists;
        
        private string _cuttingDetails;
        
        private string _totalCut;
        
        private string _totalInvalidated;
        
        private string _totalValidationRequired;
        
        private string _totalOnOrder;
        
        private fsresGetProjectStatus_CutList[] _cutList;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CutLists
        {
            get
            {
                return this._cutLists;
            }
            set
            {
                this._cutLists = value;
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
        [System.Xml.Serialization.XmlElementAttribute("CutList")]
        public fsresGetProjectStatus_CutList[] CutList
        {
            get
            {
                return this._cutList;
            }
            set
            {
                this._cutList = value;
            }
        }
    }
}
