namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// The translation keys of the revision comparison (another version's Core.Base.KeyWord, in no part): the tree headers
    /// and the change log's quantity lines; chosen from their names.
    /// </summary>
    internal static class KeyWord
    {
        internal const string RevisionComparison = "Revision";
        internal const string Deleted = "Deleted";
        internal const string AddedW = "Added";
        internal const string Quantity = "Quantity";
    }
}
