namespace Jalvavel.Processes.Plm.ProductionTree
{
    public enum TransformErrorType
    {
        Length,
        // Other-version member: ProjectChecker reports such a transform as ditched with a warning; no check gives it yet (chosen).
        Warning = 1,
    }
}
