using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetCutList : fsresCommand {
        
        private string _productionControlID;
        
        private string _jobNumber;
        
        private string _cutListID;
        
        private string _cutListName;
        
        private System.DateTime _dateCreated;
        
        private System.DateTime? _dateRequired;
        
        private string _cuttingDetails;
        
        private string _totalCut;
        
        private string _totalInvalidated;
        
        private string _totalValidationRequired;
        
        private bool? _hasCNCData;
        
        private bool? _hasNestData;
        
        private string _nestDataFilename;
        
        private fsresFilters _filters;
        
        private fsresInputDisplayUnits _inputDisplayUnits;
        
        private fsresGetCutList_CutListItem[] _cutListItem;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlID {
            get {
                return this._productionControlID;
            }
            set {
                this._productionControlID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobNumber {
            get {
                return this._jobNumber;
            }
            set {
                this._jobNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CutListID {
            get {
                return this._cutListID;
            }
            set {
                this._cutListID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CutListName {
            get {
                return this._cutListName;
            }
            set {
                this._cutListName = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DateCreated {
            get {
                return this._dateCreated;
            }
            set {
                this._dateCreated = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DateRequired {
            get {
                return ((System.DateTime)(this._dateRequired.GetValueOrDefault()));
            }
            set {
                this._dateRequired = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateRequiredSpecified {
            get {
                return this._dateRequired.HasValue;
            }
            set {
                if ((value == false)) {
                    this._dateRequired = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CuttingDetails {
            get {
                return this._cuttingDetails;
            }
            set {
                this._cuttingDetails = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TotalCut {
            get {
                return this._totalCut;
            }
            set {
                this._totalCut = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TotalInvalidated {
            get {
                return this._totalInvalidated;
            }
            set {
                this._totalInvalidated = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TotalValidationRequired {
            get {
                return this._totalValidationRequired;
            }
            set {
                this._totalValidationRequired = value;
            }
        }
        
        public bool HasCNCData {
            get {
                return ((bool)(this._hasCNCData.GetValueOrDefault()));
            }
            set {
                this._hasCNCData = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasCNCDataSpecified {
            get {
                return this._hasCNCData.HasValue;
            }
            set {
                if ((value == false)) {
                    this._hasCNCData = null;
                }
            }
        }
        
        public bool HasNestData {
            get {
                return ((bool)(this._hasNestData.GetValueOrDefault()));
            }
            set {
                this._hasNestData = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasNestDataSpecified {
            get {
                return this._hasNestData.HasValue;
            }
            set {
                if ((value == false)) {
                    this._hasNestData = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NestDataFilename {
            get {
                return this._nestDataFilename;
            }
            set {
                this._nestDataFilename = value;
            }
        }
        
        public fsresFilters Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }
        
        public fsresInputDisplayUnits InputDisplayUnits {
            get {
                return this._inputDisplayUnits;
            }
            set {
                this._inputDisplayUnits = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CutListItem")]
        public fsresGetCutList_CutListItem[] CutListItem {
            get {
                return this._cutListItem;
            }
            set {
                this._cutListItem = value;
            }
        }
    }
}
