namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Undefined is -1; Web starts at 0.
    /// </summary>
    public enum PartsOfPRS
    {
        Undefined = -1,
        Web = 0,
        TopFlange = 1,
        BottomFlange = 2,
        BackWeb = 3,
        // Other-version member: the default of 053's affair screen's partsOfPrs field (read nowhere); own value (chosen).
        All = 4,
    }
}
