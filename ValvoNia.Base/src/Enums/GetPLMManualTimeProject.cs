namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// How the manual time of a process is taken (another version's enum; NormeLin.Plm's
    /// ProductionEntity_Add keeps a process forced to the chrono time in PCS_KO). The value is
    /// chosen past the ProcessingKO codes that share the column.
    /// </summary>
    public enum GetPLMManualTimeProject
    {
        ForceTimeChrono = 5,
    }
}
