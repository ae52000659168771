namespace Jalvavel.Solrozo.Base
{
    /// <summary>
    /// Names of the KEYASS_ITEM table (assembly to part links) that NormeLin.Plm's KeyAss_Item_Factory
    /// reads through the generic table readers; its own SQL names the same table and columns
    /// (dbo.KEYASS_ITEM, ASS_ID, PCE_ID).
    /// </summary>
    public static class KeyAss_Item
    {
        public const string FACTORY = "KEYASS_ITEM";
        public const string KEYASS_ID = "ASS_ID";
        public const string PCE_ID = "PCE_ID";
    }
}
