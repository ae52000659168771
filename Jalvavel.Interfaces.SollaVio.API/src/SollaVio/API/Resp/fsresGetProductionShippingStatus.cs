using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProductionShippingStatus : fsresCommand {
        
        private string _productionControlID;
        
        private string _jobNumber;
        
        private bool _excludeAccessoriesWithoutPieceLoadTracking;
        
        private fsresGetProductionShippingStatusSummaryField[] _summaryField;
        
        private fsresGetProductionShippingStatusProductionStation[] _productionStation;
        
        private fsresGetProductionShippingStatusShippingDestination[] _shippingDestination;
        
        private fsresFilters _filters;
        
        private fsresInputDisplayUnits _inputDisplayUnits;
        
        private fsresGetProductionShippingStatus_Item[] _item;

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
        public bool ExcludeAccessoriesWithoutPieceLoadTracking {
            get {
                return this._excludeAccessoriesWithoutPieceLoadTracking;
            }
            set {
                this._excludeAccessoriesWithoutPieceLoadTracking = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SummaryField")]
        public fsresGetProductionShippingStatusSummaryField[] SummaryField {
            get {
                return this._summaryField;
            }
            set {
                this._summaryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProductionStation")]
        public fsresGetProductionShippingStatusProductionStation[] ProductionStation {
            get {
                return this._productionStation;
            }
            set {
                this._productionStation = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingDestination")]
        public fsresGetProductionShippingStatusShippingDestination[] ShippingDestination {
            get {
                return this._shippingDestination;
            }
            set {
                this._shippingDestination = value;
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
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public fsresGetProductionShippingStatus_Item[] Item {
            get {
                return this._item;
            }
            set {
                this._item = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProductionShippingStatusSummaryField {
        
        private string _index;
        
        private fsGetProductionShippingStatus_SummaryField _value;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Index {
            get {
                return this._index;
            }
            set {
                this._index = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public fsGetProductionShippingStatus_SummaryField Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProductionShippingStatusProductionStation {
        
        private string _index;
        
        private string _value;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Index {
            get {
                return this._index;
            }
            set {
                this._index = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute(DataType="token")]
        public string Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProductionShippingStatusShippingDestination {
        
        private string _index;
        
        private string _value;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Index {
            get {
                return this._index;
            }
            set {
                this._index = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute(DataType="token")]
        public string Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
    }
}
