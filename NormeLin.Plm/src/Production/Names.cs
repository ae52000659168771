namespace NormeLin.Plm.Production
{
    /// <summary>
    /// The column names, row filters and relation names that ProductionEntity (the GetWayToWs and
    /// GetDataTableOn... piece of another version) reads the processing tables by. Each constant is
    /// pointed at the column of this version's table that its use pins (Processing_Row, the
    /// Processing_Prod_Entity and Processing_Src rows, the "ProcessingProcessingSrc" relation that
    /// ProcessProductionManager reads); where nothing pins one, its value is marked chosen.
    /// </summary>
    public static class Names
    {
        public static class Processing
        {
            public const string FIELD_PCS_ID = "PCS_ID";
            // The processing's quantity (multiplied by the entity's quantity on each link row).
            public const string FIELD_PCS_BSR_QTY = "PCS_QTY";
            // The entity the processing belongs to (compared with PDE_ID).
            public const string FIELD_PCS_SRC_PDE_ID = "PDE_ID";
            // The processing's workstation, the first of a route.
            public const string FIELD_PCS_FROM_WS = "WS_ID";
            public const string FIELD_PCS_WS_ID = "WS_ID";
            public const string FILTER_BY_PCS_ID_IN = "PCS_ID IN ({0})";
            public const string FILTER_PCS_ID_IN_0 = "PCS_ID IN (0)";
            // The processing-to-source relation whose child rows carry PCS_ID_SRC.
            public const string FKPCS_PCS2PCS_TO_PCS_ID = "ProcessingProcessingSrc";
            // {0} the entity, {1} the workstation; the operator text {2} has no place (chosen).
            public const string DATA_BY_WS_ID_BRADAVAN_PPR_ID_PPR_PDE_SRC_IN = "PDE_ID = {0} AND WS_ID = {1}";
        }

        public static class ProcessProdEntity
        {
            public const string FIELD_PDE_ID = "PDE_ID";
            public const string FIELD_PDE_PCS_ID = "PCS_ID";
            public const string FIELD_PDE_BSR_QTY = "PPE_QTY";
            public const string FIELD_PDE_PCS_PCS_ID = "PCS_ID";
            public const string FIELD_PDE_PCS_PDE_ID = "PDE_ID";
            // The processing ids collected into a PCS_ID IN (...) filter.
            public const string FIELD_PDE_PI_ID = "PCS_ID";
            public const string DATA_BY_PDE_ID_PCS_ID_IN = "PDE_ID = {0} AND PCS_ID IN ({1})";
            // The available sources of a processing: its processing-to-source relation (chosen).
            public const string FKEY_PROCESSINGAVAILABLE_PROCESSINGPRODENTITY_PDE_ID = "ProcessingProcessingSrc";
        }

        public static class ProcessingAvailable
        {
            public const string FIELD_PAV_SRC_PCS_ID = "PCS_ID_SRC";
        }

        public static class ProcessingSrc
        {
            public const string FIELD_PSR_PCS_ID_SRC = "PCS_ID_SRC";
            public const string FILTER_BY_PROCESSING_SRC_ID_FOR_SRC_WS_ID_PSR_PCS_ID = "PCS_ID = {0}";
        }

        public static class ProcessingProcessing
        {
            // {0} the destination processing, {1} the entity (chosen).
            public const string DATA_BY_PCS_ID_DEST_PCS_ID_SRC = "PCS_ID = {0} AND PDE_ID = {1}";
            public const string FIELD_PPR_PCS_SRC = "PCS_ID";
        }

        public static class ProcessingTooling
        {
            // The tooling rows of one processing: the processing id is appended between the two (chosen).
            public const string FILTER_PPR_ID_PPT_PCS_PDT_IN_0 = "PCS_ID = ";
            public const string FILTER_PPT_PDT_ID_PDT_PPE_IN_10002 = "";
        }

        public static class WayValid
        {
            // {0} the way number, {1} the workstation.
            public const string DATA_BY_GWW_WAY_GW_PWS_ID_SRC = "GWW_WAY = {0} AND WS_ID = {1}";
        }
    }
}
