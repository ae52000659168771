namespace NormeLin.Plm.WsMacro
{
    /// <summary>
    /// Column names of WS_MACRO that the row's properties read, spelled as those properties.
    /// </summary>
    public partial class WsMacro_Row
    {
        public const string cWSMAC_ID = "WSMAC_ID";
        public const string cMACF_ID = "MACF_ID";
        public const string cWS_ID = "WS_ID";
    }
}
