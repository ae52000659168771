namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The choice tells whether a remnant limit is read as a length or as a percentage.
    /// </summary>
    public enum RemnantType
    {
        Length = 0,
        Percent = 1,
        // Other-version member that NormeLin.Plm's ProfileAuto names; own value (chosen).
        aucun = 2,
        // Other-version member that 082's LinearAuto Algo names; own value (chosen).
        RemainingAverageLength = 3
    }
}
