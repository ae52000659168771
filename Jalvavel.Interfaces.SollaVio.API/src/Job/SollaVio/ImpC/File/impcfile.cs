namespace Jalvavel.Interfaces.Job.SollaVio.ImpC.File {
    using System.Xml.Serialization;
    
    #pragma warning disable // Disable all warnings

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    public enum fsUOM {
        
        /// <remarks/>
        @in,
        
        /// <remarks/>
        IN,
        
        /// <remarks/>
        mm,
        
        /// <remarks/>
        MM,
        
        /// <remarks/>
        lb,
        
        /// <remarks/>
        LB,
        
        /// <remarks/>
        kg,
        
        /// <remarks/>
        KG,
        
        /// <remarks/>
        sqin,
        
        /// <remarks/>
        SQIN,
        
        /// <remarks/>
        sqmm,
        
        /// <remarks/>
        SQMM,
        
        /// <remarks/>
        sqm,
        
        /// <remarks/>
        SQM,
        
        /// <remarks/>
        cumm,
        
        /// <remarks/>
        CUMM,
        
        /// <remarks/>
        cuin,
        
        /// <remarks/>
        CUIN,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    public enum fsPriceUnits {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/LB")]
        LB,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/lb")]
        lb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/CWT")]
        CWT,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/cwt")]
        cwt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/FT")]
        FT,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/ft")]
        ft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/CFT")]
        CFT,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/cft")]
        cft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/SQFT")]
        SQFT,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/sqft")]
        sqft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/KG")]
        KG,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/kg")]
        kg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/M")]
        M,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/m")]
        m,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/SQM")]
        SQM,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/sqm")]
        sqm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/ITEM")]
        ITEM,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/item")]
        item,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/100")]
        Item100,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/1000")]
        Item1000,
    }

    #pragma warning restore // Restore warnings
}
