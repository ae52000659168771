namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresMaxTruck : fsresCommand {
        
        private string _productionControlID;
        
        private string _jobNumber;
        
        private string _maxTruck;
        
        private string _nextAvailableLoadNumber;
        
        private fsDecimalWithUOM _defaultCapacity;
        
        private fsresMaxTruck_Field _trailerNumber;
        
        private fsresMaxTruck_Field _carrier;
        
        private fsresMaxTruck_Field _loadCategory1;
        
        private fsresMaxTruck_Field _loadCategory2;
        
        private fsresMaxTruck_Field _loadCategory3;

        private fsresMaxTruck_Field _shippedFrom;

        private fsresInputDisplayUnits _inputDisplayUnits;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string MaxTruck {
            get {
                return this._maxTruck;
            }
            set {
                this._maxTruck = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NextAvailableLoadNumber {
            get {
                return this._nextAvailableLoadNumber;
            }
            set {
                this._nextAvailableLoadNumber = value;
            }
        }
        
        public fsDecimalWithUOM DefaultCapacity {
            get {
                return this._defaultCapacity;
            }
            set {
                this._defaultCapacity = value;
            }
        }
        
        public fsresMaxTruck_Field TrailerNumber {
            get {
                return this._trailerNumber;
            }
            set {
                this._trailerNumber = value;
            }
        }
        
        public fsresMaxTruck_Field Carrier {
            get {
                return this._carrier;
            }
            set {
                this._carrier = value;
            }
        }
        
        public fsresMaxTruck_Field LoadCategory1 {
            get {
                return this._loadCategory1;
            }
            set {
                this._loadCategory1 = value;
            }
        }
        
        public fsresMaxTruck_Field LoadCategory2 {
            get {
                return this._loadCategory2;
            }
            set {
                this._loadCategory2 = value;
            }
        }
        
        public fsresMaxTruck_Field LoadCategory3 {
            get {
                return this._loadCategory3;
            }
            set {
                this._loadCategory3 = value;
            }
        }

        public fsresMaxTruck_Field ShippedFrom {
            get {
                return this._shippedFrom;
            }
            set {
                this._shippedFrom = value;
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
    }
}
