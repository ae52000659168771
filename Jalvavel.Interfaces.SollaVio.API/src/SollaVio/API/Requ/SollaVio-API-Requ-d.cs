namespace Jalvavel.Interfaces.SollaVio.API.Requ {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqReportableChangesReportableChange {
        
        /// <remarks/>
        Cancel = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Job Allocation")]
        JobAllocation = 1,
        
        /// <remarks/>
        Location = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Manual Inventory")]
        ManualInventory = 3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Manual History")]
        ManualHistory = 4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Manual Purchase Order")]
        ManualPurchaseOrder = 5,
        
        /// <remarks/>
        Quantity = 6,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Receive - Inventory")]
        ReceiveInventory = 7,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Receive - History")]
        ReceiveHistory = 8,
        
        /// <remarks/>
        Reject = 9,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Reverse TFS")]
        ReverseTFS = 10,
        
        /// <remarks/>
        RTS = 11,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RTS - Revaluation Difference")]
        RTSRevaluationDifference = 12,
        
        /// <remarks/>
        TFS = 13,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TFS - Charge")]
        TFSCharge = 14,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TFS - Waste")]
        TFSWaste = 15,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TFS - Scrap")]
        TFSScrap = 16,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Un-Cancel")]
        UnCancel = 17,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Un-Receive")]
        UnReceive = 18,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Un-Reject")]
        UnReject = 19,
        
        /// <remarks/>
        Cost = 20,
        
        /// <remarks/>
        Valuation = 21,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqReturnCommitType {
        
        /// <remarks/>
        Save = 0,
        
        /// <remarks/>
        Delete = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqInputDisplayUnitsSizeUOM {
        
        /// <remarks/>
        Metric = 0,
        
        /// <remarks/>
        Imperial = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqInputDisplayUnitsWeightUOM {
        
        /// <remarks/>
        Metric = 0,
        
        /// <remarks/>
        Imperial = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqInputDisplayUnitsLengthUOM {
        
        /// <remarks/>
        Metric = 0,
        
        /// <remarks/>
        Imperial = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqInputDisplayUnitsPriceUOM {
        
        /// <remarks/>
        Metric = 0,
        
        /// <remarks/>
        Imperial = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqLoadCommitType {
        
        /// <remarks/>
        Save = 0,
        
        /// <remarks/>
        Delete = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqShopFloorSaveCommitType {
        
        /// <remarks/>
        Save = 0,
        
        /// <remarks/>
        Delete = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqSaveTimeTrackingRecord_SubjectFields_SubjectFieldFieldName {
        
        /// <remarks/>
        Sequence = 0,
        
        /// <remarks/>
        LotNumber = 1,
        
        /// <remarks/>
        Category = 2,
        
        /// <remarks/>
        SubCategory = 3,
        
        /// <remarks/>
        PayCategory = 4,
        
        /// <remarks/>
        MainMark = 5,
        
        /// <remarks/>
        PieceMark = 6,
        
        /// <remarks/>
        UserDefined1 = 7,
        
        /// <remarks/>
        UserDefined2 = 8,
        
        /// <remarks/>
        UserDefined3 = 9,
        
        /// <remarks/>
        UserDefined4 = 10,
        
        /// <remarks/>
        UserDefined5 = 11,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqShipCommitType {
        
        /// <remarks/>
        Ship = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Un-Ship")]
        UnShip = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqGetInventorySummarySummaryField {
        
        /// <remarks/>
        Shape = 0,
        
        /// <remarks/>
        ShapeID = 1,
        
        /// <remarks/>
        Grade = 2,
        
        /// <remarks/>
        GradeID = 3,
        
        /// <remarks/>
        Size = 4,
        
        /// <remarks/>
        SizeID = 5,
        
        /// <remarks/>
        Dimension = 6,
        
        /// <remarks/>
        Dimensions = 7,
        
        /// <remarks/>
        Width = 8,
        
        /// <remarks/>
        Length = 9,
        
        /// <remarks/>
        JobNumber = 10,
        
        /// <remarks/>
        Location = 11,
        
        /// <remarks/>
        SecondaryLocation = 12,
        
        /// <remarks/>
        Supplier = 13,
        
        /// <remarks/>
        CountryOfOrigin = 14,
        
        /// <remarks/>
        CountryOfOriginID = 15,
        
        /// <remarks/>
        PONumber = 16,
        
        /// <remarks/>
        BillOfLadingNumber = 17,
        
        /// <remarks/>
        HeatNumber = 18,
        
        /// <remarks/>
        HeatSerialNumber = 19,
        
        /// <remarks/>
        DeliveryDate = 20,
        
        /// <remarks/>
        Remarks = 21,
        
        /// <remarks/>
        OnOrder = 22,
        
        /// <remarks/>
        ReferenceNumber = 23,
        
        /// <remarks/>
        PartNumber = 24,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqValTruckActionIfNotExist {
        
        /// <remarks/>
        Nothing = 0,
        
        /// <remarks/>
        Add = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqGetReportTypesReportGroup {
        
        /// <remarks/>
        Inspection = 0,
        
        /// <remarks/>
        ProductionControlShippingTicket = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqRemnantType {
        
        /// <remarks/>
        Skeleton = 0,
        
        /// <remarks/>
        Remnant = 1,
        
        /// <remarks/>
        Scrap = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public enum fsreqSaveCNCFileCNCFormat {
        
        /// <remarks/>
        DSTV = 0,
        
        /// <remarks/>
        DXF = 1,
    }
}
