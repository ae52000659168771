namespace Jalvavel.WorkshopAssistant.Labels
{
    /// <summary>
    /// Written piece (no file holds it): whether a bar or plate label lists its parts
    /// (BarWithParts, the default of the label screens) or only the bar (BarListOnly).
    /// </summary>
    public enum BarsLabelMode
    {
        BarWithParts = 0, // chosen
        BarListOnly = 1 // chosen
    }
}
