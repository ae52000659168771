namespace NormeLin.Plm.Plan.PlanningProject
{
    public enum PlanningProjectBindingType
    {
        Null,
        Contract,
        Project,
        FabJob,
        Nesting
    }
}
