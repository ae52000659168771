namespace ValvoNia.Base.DataRelated
{
    /// <summary>
    /// The metadata value types that ClRecFOR writes into MDT_TYP; the class did not come with the commit. The tree's
    /// metadata rows type a value by one character (030 MetaData_Table: 'N' number, 'D' date, 'X' xml, 'C' text), and
    /// a properties string such as "COD_PAGAM=30;COD_PORTO=F;LCK_SOG=N" is stored as text in MDT_C.
    /// </summary>
    internal static class MetaDataTypes
    {
        public const char Properties = 'C';
    }
}
