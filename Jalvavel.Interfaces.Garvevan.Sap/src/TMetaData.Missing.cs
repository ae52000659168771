namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Column names of another version's metadata table (in no part; written from the OdP mapper's MSPF filter, its
    /// only caller), given as this version's MetaData_Table columns.
    /// </summary>
    internal static class TMetaData
    {
        internal const string Name = "MDT_CODE"; // chosen (the metadata code)
        internal const string Value = "MDT_C"; // chosen (the metadata text value)
        internal const string GroupName = "MDT_COL"; // chosen (the metadata column)
    }
}
