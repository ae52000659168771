namespace NormeLin.Plm.Plan.Task
{
    public partial class Task_Row
    {
        // chosen: the task configuration column of another version, whose change 141's TaskViewer answers by recomputing the
        // schedule; this version's task rows carry no such column, so no change is raised under it.
        public const string TSK_CONFIG = "TSK_CONFIG";
    }
}
