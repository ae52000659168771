namespace NormeLin.Plm.Ship.Commons
{
    /// <summary>
    /// Names of the packing views, their columns and the query parameters that PackageComponentView_Factory
    /// writes into its SQL text. Each value is the name the constant stands for (chosen: nothing in the tree
    /// shows another spelling); a PARAM_ name is the parameter of that column (@ in front).
    /// </summary>
    internal static class DataBaseNames
    {
        internal static class Property
        {
            public const string COLUMN_NAME_ComId = "ComId";
            public const string COLUMN_NAME_ComWgtDec = "ComWgtDec";
            public const string COLUMN_NAME_ComWgtKgString = "ComWgtKgString";
            public const string COLUMN_NAME_ComWgtString = "ComWgtString";
            public const string COLUMN_NAME_CurrShipped = "CurrShipped";
            public const string COLUMN_NAME_DACWSSPECIFICSTOCK_WSID = "DACWSSPECIFICSTOCK_WSID";
            public const string COLUMN_NAME_EqpOptimizerId = "EqpOptimizerId";
            public const string COLUMN_NAME_FilterWstoIdentifySpecificStocks = "FilterWstoIdentifySpecificStocks";
            public const string COLUMN_NAME_ForceStock = "ForceStock";
            public const string COLUMN_NAME_HoppersExportOnly = "HoppersExportOnly";
            public const string COLUMN_NAME_MefCount = "MefCount";
            public const string COLUMN_NAME_MefWgtKgString = "MefWgtKgString";
            public const string COLUMN_NAME_MefWgtString = "MefWgtString";
            public const string COLUMN_NAME_OptMefCount = "OptMefCount";
            public const string COLUMN_NAME_PceId = "PceId";
            public const string COLUMN_NAME_PceWgtDec = "PceWgtDec";
            public const string COLUMN_NAME_PceWgtKgString = "PceWgtKgString";
            public const string COLUMN_NAME_PceWgtString = "PceWgtString";
            public const string COLUMN_NAME_PrjType = "PrjType";
            public const string COLUMN_NAME_ShipTotalCountAllStks = "ShipTotalCountAllStks";
            public const string COLUMN_NAME_ShpPkgQty = "ShpPkgQty";
            public const string COLUMN_NAME_ShpQty = "ShpQty";
            public const string COLUMN_NAME_ShpTotal = "ShpTotal";
            public const string COLUMN_NAME_ShpTotalCount = "ShpTotalCount";
            public const string COLUMN_NAME_ShpTotalCountAll = "ShpTotalCountAll";
            public const string COLUMN_NAME_ShpTotalCountReal = "ShpTotalCountReal";
            public const string COLUMN_NAME_ShpTypWgt = "ShpTypWgt";
            public const string COLUMN_NAME_SpatialMode = "SpatialMode";
            public const string COLUMN_NAME_WsId = "WsId";
            public const string PARAM_COLUMN_NAME_ComId = "@ComId";
            public const string PARAM_COLUMN_NAME_MefId = "@MefId";
            public const string SIZE_LIKE_COUNT_ALIAS = "SIZE_LIKE_COUNT_ALIAS";
        }

        internal static class View
        {
            public const string DA_V_PACKING_PACKAGE_COMPONENTS = "DA_V_PACKING_PACKAGE_COMPONENTS";
        }

        internal static class Base
        {
            internal static class ShippingData
            {
                internal static class ShippingDataView
                {
                    public const string DA_V_GET_SHP_ADR_CHECK_VIEW = "DA_V_GET_SHP_ADR_CHECK_VIEW";
                    public const string DA_V_SP_PLACEMENT_PACKAGING_ASS = "DA_V_SP_PLACEMENT_PACKAGING_ASS";
                    public const string DA_V_SP_PLACEMENT_PACKAGING_PCE = "DA_V_SP_PLACEMENT_PACKAGING_PCE";
                }
            }
        }
    }
}
