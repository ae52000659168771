namespace ElnoRa
{
    /// <summary>
    /// Which figures a tooltip shows; the values 0 to 2 are explicit.
    /// </summary>
    public enum SPTooltipMessageColumn : int
    {
        Value = 0,
        Pourcentage = 1,
        ValuePourcentage = 2,
        // chosen: another version's tooltip of the part percentage (141's part tool grid); the bar cell's tooltip switch has no case for it
        PercentPce = 3,
        // chosen: another version's tooltip kind that 053's job priorities dialog sets on its calculated column; the bar cell's tooltip switch has no case for it
        IgnoreTooltipOnDisable = 4,
        // chosen: another version's tooltip kind that 053's workstation screen sets on its total-time progress column; the bar cell's tooltip switch has no case for it
        TextMaster = 5
    }
}
