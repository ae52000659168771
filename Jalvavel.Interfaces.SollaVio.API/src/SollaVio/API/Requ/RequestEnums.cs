#pragma warning disable 1591

namespace Jalvavel.Interfaces.SollaVio.API.Requ {
    using System.Xml.Serialization;
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsGetProductionShippingStatus_SummaryField {
        Sequence,
        LotNumber,
        DrawingNumber,
        MainMark,
        PieceMark,
        InstanceNumber,
        AssemblyInstanceNumber,
        BarcodeSerialNumber,
        InstanceLocation,
        ApprovalStatus,
        Shape,
        Size,
        Dimensions,
        Width,
        Length,
        Grade,
        Finish,
        ReferenceNumber,
        Remark,
        Route,
        Category,
        SubCategory,
        PayCategory,
        ShippingRoute,
        ProductionCode,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsUOM {
        @in,
        IN,
        mm,
        MM,
        lb,
        LB,
        kg,
        KG,
        sqin,
        SQIN,
        sqmm,
        SQMM,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqCommandAPILog {
        all,
        error,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqExportProjectScheduleExportFormat {
        [System.Xml.Serialization.XmlEnumAttribute("Microsoft Projects XML")]
        MicrosoftProjectsXML,
        [System.Xml.Serialization.XmlEnumAttribute("Primavera XML")]
        PrimaveraXML,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqFilterMatchType {
        EXACT,
        PREFIX,
        SUFFIX,
        ANY,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqGetBillOfMaterialsRequestedField {
        MainPiece,
        PieceMark,
        Quantity,
        QuantityTFS,
        Shape,
        Dimensions,
        Grade,
        Length,
        Finish,
        ReferenceNumber,
        Remark,
        Route,
        Category,
        SubCategory,
        PayCategory,
        IntermediateShippingFirm,
        AccessoryPieceTracking,
        AccessoryLoadTracking,
        Weight,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqGetInspectionTestRecordsCondensedTestPurpose {
        None,
        Assembly,
        Part,
        Load,
        Employee,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqGetInspectionTestRecordsTestPurpose {
        None,
        Assembly,
        Part,
        Load,
        Employee,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqGetInspectionTestTypesTestPurpose {
        None,
        Assembly,
        Part,
        Load,
        Employee,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqGetInspectionTestsTestPurpose {
        None,
        Assembly,
        Part,
        Load,
        Employee,
    }
}

#pragma warning restore 1591
