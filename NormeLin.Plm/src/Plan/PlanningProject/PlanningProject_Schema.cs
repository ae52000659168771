namespace NormeLin.Plm.Plan.PlanningProject
{
    /// <summary>
    /// Column names of the planning project that Task_Row reads by name (ToString, nameof).
    /// </summary>
    public enum PlanningProject_Schema
    {
        PLP_MODE,
        PLP_LOCK,
        PROD_CAPACITY,
    }
}
