namespace NormeLin.Plm.Plan.TaskItem
{
    /// <summary>
    /// Names TaskItem_Factory turns into text (ToString): the task-item table and view, and its id and copy-id columns.
    /// </summary>
    public enum TaskItem_Enum
    {
        TaskItem,
        View,
        TIT_ID,
        TIT_CopyId,
    }
}
