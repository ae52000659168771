namespace ValvoNia.Base
{
    /// <summary>
    /// The stock parameters that 053's stock screens (Stock/Contexts/StockContext) ask the back-end for by name
    /// (BackendApiCallerBaseInfo.GetParameters). As the two names above, each is the name of the company configuration's
    /// property (175's ICompanyConfiguration) that holds it, where one does; the others are chosen (their own names).
    /// </summary>
    public static partial class Parameters
    {
        // StockContext reads it into a StockLevelManagement: the configuration's LevelManagement.
        public const string Stock_ForcedPurchaseQty = "LevelManagement";
        public const string Stock_Tolerance = "DimensionTolerance";
        public const string Stock_PriceEnquiryFormat = "PriceEnquiryAutoNumber";
        public const string Stock_OrderFormat = "OrderAutoNumber";
        public const string Stock_DeliveryFormat = "DeliveryAutoNumber";
        public const string Stock_PurchaseReqFormat = "PurchaseRequestAutoNumber";
        public const string Stock_OrderApprovalEnabled = "OrderApprovalEnabled";
        // the id of the tracking labels' report: the configuration's TrackingReport
        public const string Stock_ReportLabelsModel = "TrackingReport";
        public const string Stock_ValuationEnabled = "ValuationEnabled";
        public const string Stock_ValuationType = "ValuationType";
        public const string Stock_ProductManagementEnabled = "ProductsManagementEnabled";
        public const string Stock_StockAutoNum = "StockAutoNum"; // chosen
        public const string Stock_ProfileEquivalenceEnabled = "ProfileEquivalenceEnabled"; // chosen
        public const string Stock_MaterialEquivalenceEnabled = "MaterialEquivalenceEnabled"; // chosen
        public const string Stock_EdmEnabled = "EdmEnabled"; // chosen
        public const string Stock_ParamUnit = "ParamUnit"; // chosen
        // the suffix of the stock screens' saved display unit (a local setting: form name + "." + this)
        public const string Stock_DisplayUnit = "DisplayUnit"; // chosen
    }
}
