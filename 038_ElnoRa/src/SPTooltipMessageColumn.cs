namespace ElnoRa
{
    /// <summary>
    /// Which figures a tooltip shows; the values 0 to 2 are explicit.
    /// </summary>
    public enum SPTooltipMessageColumn : int
    {
        Value = 0,
        Pourcentage = 1,
        ValuePourcentage = 2
    }
}
