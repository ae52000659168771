// PlmCols: the column names the bar nesting screen (FormImbricationManager.DeleteNotNestedPart) reads from the rows that
// Fabdet_Factory.RemoveNotNestedPart returns, in no part. Written from its caller: each is the column's own
// name, as the tables and queries of this tree name it (chosen; the procedure's result set did not come).
namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class PlmCols
    {
        public const string ASSEMBLY_ID = "ASSEMBLY_ID";
        public const string DWG_ID = "DWG_ID";
        public const string PCE_ID = "PCE_ID";
        public const string LAN_ID = "LAN_ID";
        public const string KEYDI_ID = "KEYDI_ID";
        public const string KEYRI_ID = "KEYRI_ID";
        public const string SLC_QTY = "SLC_QTY";
        public const string PRE_ID = "PRE_ID";
    }
}
