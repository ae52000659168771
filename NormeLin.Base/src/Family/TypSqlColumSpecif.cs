namespace NormeLin.Base
{
    /// <summary>
    /// Names of the columns Family_Table and Link_Data_Table hand to CreateStandardColumn; the class of
    /// another version came without its values: each is the column name its row reads (Family_Row.FAM_NAM,
    /// Link_Data_Row.BRIDADOR_COMPUTER).
    /// </summary>
    public static class TypSqlColumSpecif
    {
        public const string FAM_NAM = "FAM_NAM";
        public const string BRIDADOR_COMPUTER = "BRIDADOR_COMPUTER";
    }
}
