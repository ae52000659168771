namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// This choice tells whether the scrap limit is a length or a percentage.
    /// </summary>
    public enum ScrapType
    {
        MaxLength = 0,
        MaxPercentage = 1,
        // Another version's names of MaxLength and MaxPercentage (Jalvavel.Logic's ProfileRepository).
        ByDefaultLength = MaxLength,
        BottomBarPercentage = MaxPercentage
    }
}
