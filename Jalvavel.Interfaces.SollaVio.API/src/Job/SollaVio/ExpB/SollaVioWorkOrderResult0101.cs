namespace Jalvavel.Interfaces.Job.SollaVio.ExpB {
    using System.Xml.Serialization;
    
    #pragma warning disable // Disable all warnings

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    public enum fsCNCFormat {
        
        /// <remarks/>
        DSTV,
        
        /// <remarks/>
        dstv,
        
        /// <remarks/>
        nc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".nc1")]
        nc11,
        
        /// <remarks/>
        DXF,
        
        /// <remarks/>
        dxf,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".DXF")]
        DXF1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".dxf")]
        dxf1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    public enum fsImageFormat {
        
        /// <remarks/>
        DSTV,
        
        /// <remarks/>
        dstv,
        
        /// <remarks/>
        nc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".nc1")]
        nc11,
        
        /// <remarks/>
        DXF,
        
        /// <remarks/>
        dxf,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".DXF")]
        DXF1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".dxf")]
        dxf1,
        
        /// <remarks/>
        PNG,
        
        /// <remarks/>
        png,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".png")]
        png1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".PNG")]
        PNG1,
        
        /// <remarks/>
        JPG,
        
        /// <remarks/>
        jpg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".JPG")]
        JPG1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".jpg")]
        jpg1,
        
        /// <remarks/>
        BMP,
        
        /// <remarks/>
        bmp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".BMP")]
        BMP1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".bmp")]
        bmp1,
        
        /// <remarks/>
        SVG,
        
        /// <remarks/>
        svg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".SVG")]
        SVG1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(".svg")]
        svg1,
    }

    #pragma warning restore // Restore warnings
}
