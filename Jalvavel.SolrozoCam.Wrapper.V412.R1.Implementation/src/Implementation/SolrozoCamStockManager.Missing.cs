namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// The entity and field names of the engine's stock records that this version's stock manager reads and writes and holds
    /// no piece of. Where a sibling version names the same field it is its name (_LENGTH, _WIDTH, _QUANTITY as 4.0.2/4.1.3;
    /// the sheet gaps as 4.1.0's SLINE_GAP_*); where the file itself writes the name as a literal it is that literal
    /// (DELIVERYCONDITION, MATERIALFROMSTOCK); the others are chosen, each its name.
    /// </summary>
    public partial class SolrozoCamStockManager
    {
        private const string LENGTH = "_LENGTH";
        private const string WIDTH = "_WIDTH";
        private const string GAPTOP = "SLINE_GAP_TOP";
        private const string GAPBOTTOM = "SLINE_GAP_BOT";
        private const string GAPLEFT = "SLINE_GAP_LEFT";
        private const string GAPRIGHT = "SLINE_GAP_RGHT";
        private const string StockQtyFieldName = "_QUANTITY";
        private const string StockTotalFieldName = "_TOTAL_QUANTITY";
        private const string StockInUseFieldName = "_IN_USE";
        private const string JobFieldName = "_JOB";
        private const string NestingFieldName = "_NESTING";
        private const string SolidFieldName = "_SOLID";
        private const string STOCKDESC_TABLE = "_STOCK_DESCRIPTION";
        private const string FORMAT_TABLE = "_FORMAT";
        private const string OFFCUTMASTER_TABLE = "_OFFCUT_MASTER";
        private const string OFFCUT_GUID_FIELD_NAME = "_GUID";
        private const string MATERIALSHAPE = "_MATERIAL_SHAPE";
        private const string MATERIALFROMSTOCK_TABLE = "_MATERIAL_FROM_STOCK";
        private const string MATERIALFROMSTOCK = "MATERIALFROMSTOCK";
        private const string MATERIALFROMSTOCK_AND_MATERIAL = "_MATERIAL_FROM_STOCK_AND_MATERIAL";
        private const string DELIVERYCONDITION = "DELIVERYCONDITION";
        private const string DELIVERYCONDITION_CODE_FIELD_NAME = "DELIVERYCONDITION_CODE";
        private const string DELIVERYCONDITION_CODE_SQUANTITY = "DELIVERYCONDITION_QUANTITY";
        private const string DELIVERYCONDITION_CODE_SUSEDQUANTITY = "DELIVERYCONDITION_USED_QUANTITY";
        private const string DELIVERYCONDITION_STOCKREF_FIELD_NAME = "DELIVERYCONDITION_STOCKREF";
    }
}
