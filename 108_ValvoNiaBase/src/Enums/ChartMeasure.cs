namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The numbers do not follow declaration order: WeightTonne is 6, added after Percent.
    /// </summary>
    public enum ChartMeasure
    {
        Quantity = 0,
        WeightKilo = 1,
        WeightTonne = 6,
        TimeSeconds = 2,
        TimeMinutes = 3,
        TimeHours = 4,
        Percent = 5
    }
}
