namespace NormeLin.Plm.Plan.PlanningProject
{
    public enum PlanningProjectBindingType
    {
        Null,
        Contract,
        Project,
        FabJob,
        Nesting,
        // The task editor's (053 FormTaskEditorManager) link of a task to a drawing of another version; own value (chosen).
        Task = 5
    }
}
