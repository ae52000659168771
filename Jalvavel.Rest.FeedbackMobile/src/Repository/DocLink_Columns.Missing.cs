namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// Another version's document-link column names (in no part), which the shipping repository's DeleteDocuments
    /// puts in a row filter: each column's source name is the DocLink_Row column of the same name.
    /// </summary>
    internal static class DocLink_Columns
    {
        internal static class DLK_TBL_NAM
        {
            public const string source = nameof(DLK_TBL_NAM);
        }

        internal static class DLK_KEY1
        {
            public const string source = nameof(DLK_KEY1);
        }
    }
}
