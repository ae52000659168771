namespace NormeLin.Plm.KeyAss_Guid
{
    /// <summary>
    /// Column names of the assembly guid link rows, spelled as the properties that read them.
    /// </summary>
    public abstract partial class KeyAss_Guid_Base_Row
    {
        public const string KEYRI_ID_col = "KEYRI_ID";
        public const string KEYDI_ID_col = "KEYDI_ID";
        public const string KEYRG_GUID_EXT_col = "KEYRG_GUID_EXT";
        public const string KEYRG_GUID_INT_col = "KEYRG_GUID_INT";
        public const string KEYRG_REV_col = "KEYRG_REV";
    }
}
