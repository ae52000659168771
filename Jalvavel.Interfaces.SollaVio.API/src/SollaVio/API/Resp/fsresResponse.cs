namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;

    #pragma warning disable // Disable all warnings

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresTFSManualRTSType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("No Drop")]
        NoDrop,
        
        /// <remarks/>
        Scrap,
        
        /// <remarks/>
        Restock,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresTFSCutRTSType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("No Drop")]
        NoDrop,
        
        /// <remarks/>
        Scrap,
        
        /// <remarks/>
        Restock,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/xml/sollavio-xml-response-v0108.xsd")]
    public enum fsresReportableChangesReportableChange {
        
        /// <remarks/>
        Cancel,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Job Allocation")]
        JobAllocation,
        
        /// <remarks/>
        Location,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Manual Inventory")]
        ManualInventory,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Manual History")]
        ManualHistory,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Manual Purchase Order")]
        ManualPurchaseOrder,
        
        /// <remarks/>
        Quantity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Receive - Inventory")]
        ReceiveInventory,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Receive - History")]
        ReceiveHistory,
        
        /// <remarks/>
        Reject,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Reverse TFS")]
        ReverseTFS,
        
        /// <remarks/>
        RTS,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RTS - Revaluation Difference")]
        RTSRevaluationDifference,
        
        /// <remarks/>
        TFS,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TFS - Charge")]
        TFSCharge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TFS - Low Drop Waste")]
        TFSLowDropWaste,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TFS - Scrap")]
        TFSScrap,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Un-Cancel")]
        UnCancel,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Un-Receive")]
        UnReceive,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Un-Reject")]
        UnReject,
        
        /// <remarks/>
        Cost,
        
        /// <remarks/>
        Valuation,
    }

    #pragma warning restore // Restore warnings
}
