namespace NormeLin.Plm.Import
{
    /// <summary>
    /// The item columns (ITEM.ITM_*) that the import staging tables of welds and block toolings take as
    /// their standard columns and key; each is the name of the same spelling.
    /// </summary>
    internal static class StandardColumnNames
    {
        public const string ITM_ID = "ITM_ID";
        public const string ITM_TIT = "ITM_TIT";
        public const string ITM_LNG_TIT = "ITM_LNG_TIT";
        public const string ITM_REM = "ITM_REM";
    }
}
