namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresInventoryLocationSweepScan : fsresCommand {
        
        private string _inventoryLocationSweepID;
        
        private string _serialNumber;
        
        private string _quantity;
        
        private string _shape;
        
        private string _grade;
        
        private fsDimensionsWithMetric _dimensions;
        
        private fsDecimalWithUOM _width;
        
        private fsDecimalWithUOM _length;
        
        private fsDecimalWithUOM _weight;
        
        private string _pONumber;
        
        private string _billOfLadingNumber;
        
        private string _countryOfOrigin;
        
        private string _heatNumber;
        
        private string _heatSerialNumber;
        
        private string _jobNumber;
        
        private string _previousLocation;
        
        private string _previousSecondaryLocation;
        
        private string _newLocation;
        
        private string _newSecondaryLocation;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InventoryLocationSweepID {
            get {
                return this._inventoryLocationSweepID;
            }
            set {
                this._inventoryLocationSweepID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SerialNumber {
            get {
                return this._serialNumber;
            }
            set {
                this._serialNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Quantity {
            get {
                return this._quantity;
            }
            set {
                this._quantity = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Shape {
            get {
                return this._shape;
            }
            set {
                this._shape = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Grade {
            get {
                return this._grade;
            }
            set {
                this._grade = value;
            }
        }
        
        public fsDimensionsWithMetric Dimensions {
            get {
                return this._dimensions;
            }
            set {
                this._dimensions = value;
            }
        }
        
        public fsDecimalWithUOM Width {
            get {
                return this._width;
            }
            set {
                this._width = value;
            }
        }
        
        public fsDecimalWithUOM Length {
            get {
                return this._length;
            }
            set {
                this._length = value;
            }
        }
        
        public fsDecimalWithUOM Weight {
            get {
                return this._weight;
            }
            set {
                this._weight = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PONumber {
            get {
                return this._pONumber;
            }
            set {
                this._pONumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string BillOfLadingNumber {
            get {
                return this._billOfLadingNumber;
            }
            set {
                this._billOfLadingNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CountryOfOrigin {
            get {
                return this._countryOfOrigin;
            }
            set {
                this._countryOfOrigin = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string HeatNumber {
            get {
                return this._heatNumber;
            }
            set {
                this._heatNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string HeatSerialNumber {
            get {
                return this._heatSerialNumber;
            }
            set {
                this._heatSerialNumber = value;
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
        public string PreviousLocation {
            get {
                return this._previousLocation;
            }
            set {
                this._previousLocation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PreviousSecondaryLocation {
            get {
                return this._previousSecondaryLocation;
            }
            set {
                this._previousSecondaryLocation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NewLocation {
            get {
                return this._newLocation;
            }
            set {
                this._newLocation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NewSecondaryLocation {
            get {
                return this._newSecondaryLocation;
            }
            set {
                this._newSecondaryLocation = value;
            }
        }
    }
}
