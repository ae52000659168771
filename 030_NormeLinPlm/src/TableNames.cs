namespace NormeLin.Plm
{
    /// <summary>The table names that the tables of this assembly are described under.</summary>
    public static class TableNames
    {
        public const string WsPlateBizLenExcl_Table = "PLM_RF_WS_PLATE_BIZ_LEN_EXCL";
    }
}
