namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// Another version's database names (in no part): the table names the shipping repository files a document
    /// link under (DLK_TBL_NAM) and reads back to clear the record's document flag. Each is its table's own name
    /// (chosen: nothing shows the spelling the links use).
    /// </summary>
    internal static class DbNames
    {
        internal static class Tables
        {
            public const string SHIPMENT = "SHIPMENT";
            public const string CARRIAGE = "CARRIAGE";
            public const string PACKAGE = "PACKAGE";
        }
    }
}
