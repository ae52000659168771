namespace Jalvavel.Interfaces.Job.SollaVio.ExpB {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsInventoryCreated : IFsInventory {
        private string nameField;
        
        private string shapeField;
        
        private string typeField;
        
        private fsInventoryDimensions dimensionsField;
        
        private string gradeField;
        
        private fsInventoryLength lengthField;
        
        private fsInventoryWidth widthField;
        
        private fsInventoryPlateThickness plateThicknessField;
        
        private fsInventoryArea areaField;
        
        private string quantityField;
        
        private fsInventoryCreatedIrregularPieceDefinition irregularPieceDefinitionField;
        
        private fsInventoryCreatedIrregularPieceDefinitionFilename irregularPieceDefinitionFilenameField;

        public fsInventoryCreated() {
            this.lengthField = new fsInventoryLength();
            this.dimensionsField = new fsInventoryDimensions();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=1)]
        public string Shape {
            get {
                return this.shapeField;
            }
            set {
                this.shapeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=2)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public fsInventoryDimensions Dimensions {
            get {
                return this.dimensionsField;
            }
            set {
                this.dimensionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=4)]
        public string Grade {
            get {
                return this.gradeField;
            }
            set {
                this.gradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public fsInventoryLength Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public fsInventoryWidth Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public fsInventoryPlateThickness PlateThickness {
            get {
                return this.plateThicknessField;
            }
            set {
                this.plateThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public fsInventoryArea Area {
            get {
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=9)]
        public string Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public fsInventoryCreatedIrregularPieceDefinition IrregularPieceDefinition {
            get {
                return this.irregularPieceDefinitionField;
            }
            set {
                this.irregularPieceDefinitionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public fsInventoryCreatedIrregularPieceDefinitionFilename IrregularPieceDefinitionFilename {
            get {
                return this.irregularPieceDefinitionFilenameField;
            }
            set {
                this.irregularPieceDefinitionFilenameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsInventoryCreatedIrregularPieceDefinition {
        
        private fsCNCFormat formatField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsCNCFormat Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute(DataType="token")]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
