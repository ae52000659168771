namespace Jalvavel.Forms.Plm.Stock
{
    // The stock grid's column names that the options/bookings column builders (BuildStockColumns.Options/Bookings) bind and name
    // their columns by; in no part (another version's names). Each holds the name after its COL_ prefix (chosen), as ModelDb's.
    internal static class DtbStocks
    {
        internal const string COL_ARTICLE_NAME = "ARTICLE_NAME";
        internal const string COL_ARTICLE_STATE = "ARTICLE_STATE";
        internal const string COL_BARCODE = "BARCODE";
        internal const string COL_CODECATE = "CODECATE";
        internal const string COL_DORREVIK_TOTAL_HT = "DORREVIK_TOTAL_HT";
        internal const string COL_IDS_DORREVIK = "IDS_DORREVIK";
        internal const string COL_LOCATION_NAME = "LOCATION_NAME";
        internal const string COL_LOT_NUMBER = "LOT_NUMBER";
        internal const string COL_NUM = "NUM";
        internal const string COL_PLANNING = "PLANNING";
        internal const string COL_POIDS = "POIDS";
        internal const string COL_QTYUNIT = "QTYUNIT";
        internal const string COL_QTY = "QTY";
        internal const string COL_SECTOR_NAME = "SECTOR_NAME";
        internal const string COL_SERIAL_NUMBER = "SERIAL_NUMBER";
        internal const string COL_STATUS = "STATUS";
        internal const string COL_SUPPLIER_NAME = "SUPPLIER_NAME";
        internal const string COL_SURFACE = "SURFACE";
        internal const string COL_TARGET_NAME = "TARGET_NAME";
    }
}
