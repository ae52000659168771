// Types of the SollaVio work-order-result file (SollaVioWorkOrderResult0101.xsd) that the job export and the
// inventory classes beside this file name, and that came in no file: written from their callers (the members
// they set), in the style of the generated classes beside them.
namespace Jalvavel.Interfaces.Job.SollaVio.ExpB {
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>The file's root: one work order and the nests cut for it.</summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("SollaVioWorkOrderResult", Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsSollaVioWorkOrderResult {
        private static XmlSerializer serializer;

        public fsSollaVioWorkOrderResult() {
            this.NestResult = new List<fsNestResult>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=0)]
        public string WorkOrderID { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=1)]
        public string WorkOrderDescription { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NestResult", Order=2)]
        public List<fsNestResult> NestResult { get; set; }

        private static XmlSerializer Serializer {
            get {
                if (serializer == null) {
                    serializer = new XmlSerializerFactory().CreateSerializer(typeof(fsSollaVioWorkOrderResult));
                }
                return serializer;
            }
        }

        /// <summary>Writes the work order as its XML file (UTF-8), replacing the file.</summary>
        public virtual void SaveToFile(string fileName) {
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(fileName, new System.Xml.XmlWriterSettings { Indent = true })) {
                Serializer.Serialize(writer, this);
            }
        }
    }

    /// <summary>One nest: its image, the stock it used, the remnants it left and the parts cut from it.</summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsNestResult {
        public fsNestResult() {
            this.InventoryUsed = new List<fsInventoryUsed>();
            this.InventoryCreated = new List<fsInventoryCreated>();
            this.NestedParts = new List<fsNestPart>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=0)]
        public string NestID { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token", Order=1)]
        public string NestName { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public fsNestResultNestImage NestImage { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InventoryUsed", Order=3)]
        public List<fsInventoryUsed> InventoryUsed { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InventoryCreated", Order=4)]
        public List<fsInventoryCreated> InventoryCreated { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("NestPart", IsNullable=false)]
        public List<fsNestPart> NestedParts { get; set; }
    }

    /// <summary>A length with its unit.</summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsInventoryLength {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    /// <summary>A plate width with its unit.</summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsInventoryWidth {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    /// <summary>A plate thickness with its unit.</summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsInventoryPlateThickness {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    /// <summary>A plate area with its unit.</summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsInventoryArea {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    /// <summary>The weight of the drop a used stock left (the export does not set it).</summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsInventoryUsedDropWeight {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value { get; set; }
    }
}
