namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The values give the level at which stock is managed, from broadest to narrowest.
    /// </summary>
    public enum StockLevelManagement
    {
        Contract = 0,
        Project = 1,
        Drawing = 2
    }
}
