namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresReceiveASN : fsresCommand {
        
        private string _pONumber;
        
        private string _quantityOrdered;
        
        private string _quantityRemaining;
        
        private string _shape;
        
        private string _grade;
        
        private fsDimensionsWithMetric _dimensions;
        
        private fsDecimalWithUOM _length;
        
        private string _heatNumber;
        
        private string _heatSerialNumber;
        
        private string _billOfLadingNumber;
        
        private string _countryOfOrigin;
        
        private fsDecimalWithUOM _weightEach;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PONumber {
            get {
                return this._pONumber;
            }
            set {
                this._pONumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string QuantityOrdered {
            get {
                return this._quantityOrdered;
            }
            set {
                this._quantityOrdered = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string QuantityRemaining {
            get {
                return this._quantityRemaining;
            }
            set {
                this._quantityRemaining = value;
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
        
        public fsDecimalWithUOM Length {
            get {
                return this._length;
            }
            set {
                this._length = value;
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
        
        public fsDecimalWithUOM WeightEach {
            get {
                return this._weightEach;
            }
            set {
                this._weightEach = value;
            }
        }
    }
}
