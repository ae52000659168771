namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Extra information an operation may ask the user for.
    /// </summary>
    public enum OperationInfoRequired
    {
        EmployeeDayDuration
    }
}
