namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// This choice tells whether the scrap limit is a length or a percentage.
    /// </summary>
    public enum ScrapType
    {
        MaxLength = 0,
        MaxPercentage = 1
    }
}
