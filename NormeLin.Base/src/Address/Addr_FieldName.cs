namespace NormeLin.Base.Address
{
    /// <summary>
    /// Column names of the Address table that Address_Factory reads from a name class of another version,
    /// which came without it. Each names its own column (CLI_ID is pinned by the factory's @CLI_ID filter).
    /// </summary>
    internal static class Addr_FieldName
    {
        internal const string CLI_ID = "CLI_ID";
        internal const string CNT_ID = "CNT_ID";
        internal const string STATE_ID = "STATE_ID";
    }
}
