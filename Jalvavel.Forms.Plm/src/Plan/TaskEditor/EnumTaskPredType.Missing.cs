namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
    /// <summary>
    /// Kinds of predecessor link a task editor offers. The values are the PredType codes that
    /// NormeLin.Plm.Plan.Task.TaskPred stores and shows (1 "DD" start-start, 3 "FD" finish-start).
    /// </summary>
    public enum EnumTaskPredType
    {
        StartStart = 1,
        FinishStart = 3
    }
}
