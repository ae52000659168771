namespace ZalneBex.Enums.Plm
{
    /// <summary>
    /// Progress state of a task item of a work plan (TaskItem_Row.STATE): planned, being planned now, started and
    /// queued at its workstation, completed. States 0 and 1 still take the estimated start, 2 and 3 the start of the
    /// progress row (TaskItem_Row.TSI_START).
    /// </summary>
    public enum StateWorkPlan
    {
        PROCESSING_PLAN = 0,
        CURRENT_DOING_PLAN = 1,
        IN_QUEUE = 2,
        IS_COMPLETED = 3,
    }
}
