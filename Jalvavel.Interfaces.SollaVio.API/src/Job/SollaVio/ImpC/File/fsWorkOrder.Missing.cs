// Types of the SollaVio work-order file (SollaVioWorkOrder0101.xsd) that the file's root fsSollaVioWorkOrder and the
// work-order import name, and that came in no file: written from their callers (the members the import reads), in the
// style of the generated classes beside them (impcfile.cs, FileV102).
namespace Jalvavel.Interfaces.Job.SollaVio.ImpC.File {
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;

    /// <summary>One part of the work order: where it belongs (job, sequence, marks) and how many to cut.</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsWorkOrderPart {
        public string JobNumber { get; set; }
        public string Sequence { get; set; }
        public string LotNumber { get; set; }
        public string MainMark { get; set; }
        public string PieceMark { get; set; }
        public int Quantity { get; set; }
        public string Category { get; set; }
        public string Remark { get; set; }
        public string PayCategory { get; set; }
        public string WorkPackageNumber { get; set; }
    }

    /// <summary>The CNC file of one piece mark: its format label and its content (a DSTV file's text).</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsPartCNCData {
        public string JobNumber { get; set; }
        public string PieceMark { get; set; }
        public string CNCFormat { get; set; }
        public string CNCData { get; set; }
    }

    /// <summary>One stock item available to the work order.</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsInventoryItem {
        public string ID { get; set; }
        public string ExternalInventoryID { get; set; }
        public string Quantity { get; set; }
        public string Shape { get; set; }
        public fsInventoryItemDimensions Dimensions { get; set; }
        public string Grade { get; set; }
        public fsInventoryItemLength Length { get; set; }
        public fsInventoryItemWidth Width { get; set; }
        public fsInventoryItemPlateThickness PlateThickness { get; set; }
        public string JobReserve { get; set; }
        public string Location { get; set; }
        public string SecondaryLocation { get; set; }
        public string HeatNumber { get; set; }
        public string PONumber { get; set; }
        public string PartNumber { get; set; }
        public string Type { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>The dimensions text of a stock item's shape (e.g. "8X31").</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    public class fsInventoryItemDimensions {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Metric { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }
    }

    /// <summary>A stock length with its unit.</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    public class fsInventoryItemLength {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value { get; set; }

        /// <summary>The unit family of the length (mm: metric, in: imperial); any other unit gives the application's unit.</summary>
        public Unite GetUnit() {
            switch (UOM) {
                case fsUOM.mm:
                case fsUOM.MM:
                    return Unite.Metric;
                case fsUOM.@in:
                case fsUOM.IN:
                    return Unite.Imperial;
            }
            return Param.Unite;
        }
    }

    /// <summary>A plate width with its unit.</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    public class fsInventoryItemWidth {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    /// <summary>A plate thickness with its unit.</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    public class fsInventoryItemPlateThickness {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value { get; set; }
    }
}
