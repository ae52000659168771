namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField2 {
        
        /// <remarks/>
        Sequence = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Lot #")]
        Lot = 1,
        
        /// <remarks/>
        Category = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Sub-Category")]
        SubCategory = 3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Pay Category")]
        PayCategory = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField3 {
        
        /// <remarks/>
        Sequence = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Lot #")]
        Lot = 1,
        
        /// <remarks/>
        Category = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Sub-Category")]
        SubCategory = 3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Pay Category")]
        PayCategory = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField1 {
        
        /// <remarks/>
        Sequence = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Lot #")]
        Lot = 1,
        
        /// <remarks/>
        Category = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Sub-Category")]
        SubCategory = 3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Pay Category")]
        PayCategory = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField4 {
        
        /// <remarks/>
        Sequence = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Lot #")]
        Lot = 1,
        
        /// <remarks/>
        Category = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Sub-Category")]
        SubCategory = 3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Pay Category")]
        PayCategory = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField5 {
        
        /// <remarks/>
        Sequence = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Lot #")]
        Lot = 1,
        
        /// <remarks/>
        Category = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Sub-Category")]
        SubCategory = 3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Pay Category")]
        PayCategory = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleTaskTaskType {
        
        /// <remarks/>
        Summary = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Start/End")]
        StartEnd = 1,
        
        /// <remarks/>
        Milestone = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleTaskStatusAggregate {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("No Factor")]
        NoFactor = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("By Quantity")]
        ByQuantity = 1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("By Weight")]
        ByWeight = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("By Duration")]
        ByDuration = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleBreakdownElementBreakdownField {
        
        /// <remarks/>
        Sequence = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Lot #")]
        Lot = 1,
        
        /// <remarks/>
        Category = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Sub-Category")]
        SubCategory = 3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Pay Category")]
        PayCategory = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleTaskStatusLink {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Drawings Approved")]
        DrawingsApproved = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Material Purchased")]
        MaterialPurchased = 1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Material Received")]
        MaterialReceived = 2,
        
        /// <remarks/>
        TFS = 3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Production Completed")]
        ProductionCompleted = 4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Production Progress")]
        ProductionProgress = 5,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Shipping Completed")]
        ShippingCompleted = 6,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleBreakdownElementLinkPosition {
        
        /// <remarks/>
        SS = 0,
        
        /// <remarks/>
        SF = 1,
        
        /// <remarks/>
        FS = 2,
        
        /// <remarks/>
        FF = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProjectSchedule_ProjectScheduleTaskLinkLinkPosition {
        
        /// <remarks/>
        SS = 0,
        
        /// <remarks/>
        SF = 1,
        
        /// <remarks/>
        FS = 2,
        
        /// <remarks/>
        FF = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsGetProductionShippingStatus_SummaryField {
        
        /// <remarks/>
        Sequence = 0,
        
        /// <remarks/>
        LotNumber = 1,
        
        /// <remarks/>
        DrawingNumber = 2,
        
        /// <remarks/>
        MainMark = 3,
        
        /// <remarks/>
        PieceMark = 4,
        
        /// <remarks/>
        InstanceNumber = 5,
        
        /// <remarks/>
        AssemblyInstanceNumber = 6,
        
        /// <remarks/>
        BarcodeSerialNumber = 7,
        
        /// <remarks/>
        InstanceLocation = 8,
        
        /// <remarks/>
        ApprovalStatus = 9,
        
        /// <remarks/>
        Shape = 10,
        
        /// <remarks/>
        Size = 11,
        
        /// <remarks/>
        Dimensions = 12,
        
        /// <remarks/>
        Width = 13,
        
        /// <remarks/>
        Length = 14,
        
        /// <remarks/>
        Grade = 15,
        
        /// <remarks/>
        Finish = 16,
        
        /// <remarks/>
        ReferenceNumber = 17,
        
        /// <remarks/>
        Remark = 18,
        
        /// <remarks/>
        Route = 19,
        
        /// <remarks/>
        Category = 20,
        
        /// <remarks/>
        SubCategory = 21,
        
        /// <remarks/>
        PayCategory = 22,
        
        /// <remarks/>
        ShippingRoute = 23,
        
        /// <remarks/>
        ProductionCode = 24,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresFilterMatchType {
        
        /// <remarks/>
        EXACT = 0,
        
        /// <remarks/>
        PREFIX = 1,
        
        /// <remarks/>
        SUFFIX = 2,
        
        /// <remarks/>
        ANY = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresCNCData_PieceMarkCNCDataFormat {
        
        /// <remarks/>
        DSTV = 0,
        
        /// <remarks/>
        DXF = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresCompanyDataFirmType {
        
        /// <remarks/>
        Architect = 0,
        
        /// <remarks/>
        Associate = 1,
        
        /// <remarks/>
        Client = 2,
        
        /// <remarks/>
        Coating = 3,
        
        /// <remarks/>
        Contractor = 4,
        
        /// <remarks/>
        Customer = 5,
        
        /// <remarks/>
        Detailer = 6,
        
        /// <remarks/>
        Engineer = 7,
        
        /// <remarks/>
        Erector = 8,
        
        /// <remarks/>
        Fabricator = 9,
        
        /// <remarks/>
        Owner = 10,
        
        /// <remarks/>
        Subcontractor = 11,
        
        /// <remarks/>
        Supplier = 12,
        
        /// <remarks/>
        Unknown = 13,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresGetCutList_CutListItemStatus {
        
        /// <remarks/>
        Complete = 0,
        
        /// <remarks/>
        Invalidated = 1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("On Order")]
        OnOrder = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Val Req")]
        ValReq = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresInspectionTestTypeTestPurpose {
        
        /// <remarks/>
        None = 0,
        
        /// <remarks/>
        Assembly = 1,
        
        /// <remarks/>
        Part = 2,
        
        /// <remarks/>
        Load = 3,
        
        /// <remarks/>
        Employee = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresInspectionTestTestPurpose {
        
        /// <remarks/>
        None = 0,
        
        /// <remarks/>
        Assembly = 1,
        
        /// <remarks/>
        Part = 2,
        
        /// <remarks/>
        Load = 3,
        
        /// <remarks/>
        Employee = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresInspectionTestFieldFieldType {
        
        /// <remarks/>
        Boolean = 0,
        
        /// <remarks/>
        Numeric = 1,
        
        /// <remarks/>
        Date = 2,
        
        /// <remarks/>
        Text = 3,
        
        /// <remarks/>
        Memo = 4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Drop-Down")]
        DropDown = 5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresGetInspectionTestRecordsCondensed_IncludedFieldType {
        
        /// <remarks/>
        Boolean = 0,
        
        /// <remarks/>
        Numeric = 1,
        
        /// <remarks/>
        Date = 2,
        
        /// <remarks/>
        Text = 3,
        
        /// <remarks/>
        Memo = 4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Drop-Down")]
        DropDown = 5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresInventoryRecordType {
        
        /// <remarks/>
        INV = 0,
        
        /// <remarks/>
        INVHIST = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresInputDisplayUnitsSizeUOM {
        
        /// <remarks/>
        Metric = 0,
        
        /// <remarks/>
        Imperial = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresInputDisplayUnitsWeightUOM {
        
        /// <remarks/>
        Metric = 0,
        
        /// <remarks/>
        Imperial = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresInputDisplayUnitsLengthUOM {
        
        /// <remarks/>
        Metric = 0,
        
        /// <remarks/>
        Imperial = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresInputDisplayUnitsPriceUOM {
        
        /// <remarks/>
        Metric = 0,
        
        /// <remarks/>
        Imperial = 1,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresProductionControlJobInformationTransactionTransactionType {
        
        /// <remarks/>
        add = 0,
        
        /// <remarks/>
        edit = 1,
        
        /// <remarks/>
        delete = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresPurchaseOrderInformationTransactionTransactionType {
        
        /// <remarks/>
        add = 0,
        
        /// <remarks/>
        edit = 1,
        
        /// <remarks/>
        delete = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsPriceUnits {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/LB")]
        LB = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/lb")]
        lb = 1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/Lb")]
        Lb = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/CWT")]
        CWT = 3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/cwt")]
        cwt = 4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/FT")]
        FT = 5,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/ft")]
        ft = 6,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/Ft")]
        Ft = 7,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/CFT")]
        CFT = 8,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/cft")]
        cft = 9,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/SQFT")]
        SQFT = 10,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/sqft")]
        sqft = 11,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/SqFt")]
        SqFt = 12,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/SQFT-SA")]
        SQFTSA = 13,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/sqft-sa")]
        sqftsa = 14,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/SqFt-SA")]
        SqFtSA = 15,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/KG")]
        KG = 16,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/kg")]
        kg = 17,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/TONNE")]
        TONNE = 18,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/Tonne")]
        Tonne = 19,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/tonne")]
        tonne = 20,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/Kg")]
        Kg = 21,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/M")]
        M = 22,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/m")]
        m = 23,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/SQM")]
        SQM = 24,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/sqm")]
        sqm = 25,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/SqM")]
        SqM = 26,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/SQM-SA")]
        SQMSA = 27,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/sqm-sa")]
        sqmsa = 28,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/SqM-SA")]
        SqMSA = 29,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/ITEM")]
        ITEM = 30,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/item")]
        item = 31,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/Item")]
        Item = 32,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/100")]
        Item100 = 33,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("/1000")]
        Item1000 = 34,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsDropJobReserveOption {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Keep reserved for the TFS job")]
        KeepreservedfortheTFSjob = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Prompt for the new job reserve")]
        Promptforthenewjobreserve = 1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Prompt to unreserve")]
        Prompttounreserve = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Always unreserve")]
        Alwaysunreserve = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsUOM {
        
        /// <remarks/>
        @in = 0,
        
        /// <remarks/>
        IN = 1,
        
        /// <remarks/>
        mm = 2,
        
        /// <remarks/>
        MM = 3,
        
        /// <remarks/>
        lb = 4,
        
        /// <remarks/>
        LB = 5,
        
        /// <remarks/>
        kg = 6,
        
        /// <remarks/>
        KG = 7,
        
        /// <remarks/>
        sqin = 8,
        
        /// <remarks/>
        SQIN = 9,
        
        /// <remarks/>
        sqmm = 10,
        
        /// <remarks/>
        SQMM = 11,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresGetInventorySummarySummaryField {
        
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
        PONumber = 15,
        
        /// <remarks/>
        BillOfLadingNumber = 16,
        
        /// <remarks/>
        HeatNumber = 17,
        
        /// <remarks/>
        HeatSerialNumber = 18,
        
        /// <remarks/>
        DeliveryDate = 19,
        
        /// <remarks/>
        Remarks = 20,
        
        /// <remarks/>
        OnOrder = 21,
        
        /// <remarks/>
        ReferenceNumber = 22,
        
        /// <remarks/>
        PartNumber = 23,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresGetInventorySummary_SummaryFieldName {
        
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
        PONumber = 15,
        
        /// <remarks/>
        BillOfLadingNumber = 16,
        
        /// <remarks/>
        HeatNumber = 17,
        
        /// <remarks/>
        HeatSerialNumber = 18,
        
        /// <remarks/>
        DeliveryDate = 19,
        
        /// <remarks/>
        Remarks = 20,
        
        /// <remarks/>
        OnOrder = 21,
        
        /// <remarks/>
        ReferenceNumber = 22,
        
        /// <remarks/>
        PartNumber = 23,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresGetTimeTrackingSubjects_SubjectFields_SubjectFieldFieldName {
        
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
}
