namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Extra information an operation may ask the user for.
    /// </summary>
    public enum OperationInfoRequired
    {
        EmployeeDayDuration,
        // Other-version member that OperationInfoReader answers (an operation's own time); own value (chosen).
        OperationSpecificTime = 1
    }
}
