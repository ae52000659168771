namespace ValvoNia.Geom
{
    /// <summary>
    /// Units of length; no part holds this enum. Only the member the stock import's length reader names (the metre,
    /// whose name is the suffix it looks for) is written.
    /// </summary>
    internal enum UnitOfLength
    {
        M
    }
}
