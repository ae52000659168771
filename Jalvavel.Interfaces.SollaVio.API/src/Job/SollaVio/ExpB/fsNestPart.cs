namespace Jalvavel.Interfaces.Job.SollaVio.ExpB {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsNestPart {
        
        private string partIDField;
        
        private string jobNumberField;
        
        private string mainMarkField;
        
        private string pieceMarkField;
        
        private string quantityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=0)]
        public string PartID {
            get {
                return this.partIDField;
            }
            set {
                this.partIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=1)]
        public string JobNumber {
            get {
                return this.jobNumberField;
            }
            set {
                this.jobNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=2)]
        public string MainMark {
            get {
                return this.mainMarkField;
            }
            set {
                this.mainMarkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=3)]
        public string PieceMark {
            get {
                return this.pieceMarkField;
            }
            set {
                this.pieceMarkField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=4)]
        public string Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
    }
}
