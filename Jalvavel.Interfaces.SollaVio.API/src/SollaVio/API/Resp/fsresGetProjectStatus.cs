using System.Linq;
namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProjectStatus : fsresCommand {
        
        private string _productionControlID;
        
        private string _jobNumber;
        
        private string _jobDescription;
        
        private string _jobLocation;
        
        private string _groupName;
        
        private string _groupName2;
        
        private bool _hasProjectSchedule;
        
        private fsresFilters _filters;
        
        private fsresInputDisplayUnits _inputDisplayUnits;
        
        private fsresGetProjectStatus_Assemblies _assemblies;
        
        private fsresGetProjectStatus_Drawings _drawings;
        
        private fsresGetProjectStatus_Sequences _sequences;
        
        private fsresGetProjectStatus_Lots _lots;
        
        private fsresGetProjectStatus_Categories _categories;
        
        private fsresGetProjectStatus_SubCategories _subCategories;
        
        private fsresGetProjectStatus_Documents _transmittals;
        
        private fsresGetProjectStatus_Documents _incommingRFIs;
        
        private fsresGetProjectStatus_Documents _outgoingRFIs;
        
        private fsresGetProjectStatus_Documents _changeOrders;
        
        private fsresGetProjectStatus_CutLists _cutLists;
        
        private fsresGetProjectStatus_MaterialStatus _materialStatus;
        
        private fsresGetProjectStatus_ProductionStatus_Station[] _productionStatus;
        
        private fsresGetProjectStatus_ShipStatus_Destination[] _shipStatus;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlID {
            get {
                return this._productionControlID;
            }
            set {
                this._productionControlID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobNumber {
            get {
                return this._jobNumber;
            }
            set {
                this._jobNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobDescription {
            get {
                return this._jobDescription;
            }
            set {
                this._jobDescription = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobLocation {
            get {
                return this._jobLocation;
            }
            set {
                this._jobLocation = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string GroupName {
            get {
                return this._groupName;
            }
            set {
                this._groupName = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string GroupName2 {
            get {
                return this._groupName2;
            }
            set {
                this._groupName2 = value;
            }
        }
        
        /// <remarks/>
        public bool HasProjectSchedule {
            get {
                return this._hasProjectSchedule;
            }
            set {
                this._hasProjectSchedule = value;
            }
        }
        
        /// <remarks/>
        public fsresFilters Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }
        
        /// <remarks/>
        public fsresInputDisplayUnits InputDisplayUnits {
            get {
                return this._inputDisplayUnits;
            }
            set {
                this._inputDisplayUnits = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_Assemblies Assemblies {
            get {
                return this._assemblies;
            }
            set {
                this._assemblies = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_Drawings Drawings {
            get {
                return this._drawings;
            }
            set {
                this._drawings = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_Sequences Sequences {
            get {
                return this._sequences;
            }
            set {
                this._sequences = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_Lots Lots {
            get {
                return this._lots;
            }
            set {
                this._lots = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_Categories Categories {
            get {
                return this._categories;
            }
            set {
                this._categories = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_SubCategories SubCategories {
            get {
                return this._subCategories;
            }
            set {
                this._subCategories = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_Documents Transmittals {
            get {
                return this._transmittals;
            }
            set {
                this._transmittals = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_Documents IncommingRFIs {
            get {
                return this._incommingRFIs;
            }
            set {
                this._incommingRFIs = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_Documents OutgoingRFIs {
            get {
                return this._outgoingRFIs;
            }
            set {
                this._outgoingRFIs = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_Documents ChangeOrders {
            get {
                return this._changeOrders;
            }
            set {
                this._changeOrders = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_CutLists CutLists {
            get {
                return this._cutLists;
            }
            set {
                this._cutLists = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_MaterialStatus MaterialStatus {
            get {
                return this._materialStatus;
            }
            set {
                this._materialStatus = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Station", IsNullable=false)]
        public fsresGetProjectStatus_ProductionStatus_Station[] ProductionStatus {
            get {
                return this._productionStatus;
            }
            set {
                this._productionStatus = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Destination", IsNullable=false)]
        public fsresGetProjectStatus_ShipStatus_Destination[] ShipStatus {
            get {
                return this._shipStatus;
            }
            set {
                this._shipStatus = value;
            }
        }
        
        private int validCutListCount = -1;
        
        public int ValidCutListCount {
            get {
                if (validCutListCount == -1) {
                    if (CutLists != null && CutLists.CutList != null && CutLists.CutList.Count() > 0) {
                        validCutListCount = CutLists.CutList.Where(cl => cl.IsValid).Count();
                    } else {
                        validCutListCount = 0;
                    }
                }
                
                return validCutListCount;
            }
        }
    }
}
