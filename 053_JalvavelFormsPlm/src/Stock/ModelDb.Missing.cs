namespace Jalvavel.Forms.Plm.Stock
{
    // The database names that the available-stock column builder (BuildStockColumns.AvailableStockForOutput) passes
    // as its columns' table and field names; in no part (another version's names). Each holds the name it carries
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
    }
}
