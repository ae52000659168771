namespace Jalvavel.Forms.Plm.Stock
{
    // The database names that the available-stock and automatic-output column builders (BuildStockColumns.AvailableStockForOutput,
    // AutoStockOutputs) pass as their columns' table and field names; in no part (another version's names). Each holds the name it carries
    // after its TABLE_/VIEW_/FIELD_ prefix, as the builder's literal columns beside them do (chosen).
    internal static class ModelDb
    {
        internal const string TABLE_CUR_GRP = "CUR_GRP";
        internal const string TABLE_DOC = "DOC";
        internal const string TABLE_DORREVIK = "DORREVIK";
        internal const string VIEW_ARI_STO_LOT = "ARI_STO_LOT";
        internal const string VIEW_ARI_EQV_PRF = "ARI_EQV_PRF";
        internal const string VIEW_ARI_STO_LOT__MTL_COD = "ARI_STO_LOT__MTL_COD";
        internal const string VIEW_ARI_STO_LOT__EQV_PRF_DES = "ARI_STO_LOT__EQV_PRF_DES";
        internal const string FIELD_PRF_COD = "PRF_COD";
        internal const string FIELD_DOC_DTE = "DOC_DTE";
        internal const string FIELD_DORREVIK_COD = "DORREVIK_COD";
        internal const string TABLE_ARI = "ARI";
        internal const string TABLE_CMD_DTL = "CMD_DTL";
        internal const string VIEW_CSTK_DTL = "CSTK_DTL";
        internal const string VIEW_ARI_STO_LOT__DOC_NUM_SYS = "ARI_STO_LOT__DOC_NUM_SYS";
        internal const string VIEW_ARI_STO_LOT__CMD_DESIGNATION = "ARI_STO_LOT__CMD_DESIGNATION";
        internal const string VIEW_ARI_STO_LOT__ARI_STO_LOT_REM_QTY = "ARI_STO_LOT__ARI_STO_LOT_REM_QTY";
        internal const string FIELD_DOC_NUM_SYS = "DOC_NUM_SYS";
        internal const string FIELD_CMD_DTL_CODE = "CMD_DTL_CODE";
        internal const string FIELD_CMD_DESIGNATION = "CMD_DESIGNATION";
        internal const string VIEW_CMD_DORREVIK__DESIGNATION = "CMD_DORREVIK__DESIGNATION";
    }
}
