namespace NormeLin.Plm.Plan.Task
{
    /// <summary>
    /// Column names of the task rows that Task_Row reads and writes by name (ToString).
    /// </summary>
    public enum Task_Schema
    {
        TSK_ID,
        TSK_NAM,
        TSK_ORD,
        TSK_EARLY_START,
        TSK_EARLY_FINISH,
        TSK_LATE_START,
        TSK_LATE_FINISH,
    }
}
