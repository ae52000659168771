namespace Jalvavel.DiagnosticInfo.Checking
{
    /// <summary>
    /// The result of one checking item. A check that returns passes (OK); one that throws reports
    /// the state of its CheckingException, or Error for any other exception. Error comes first so
    /// that a CheckingException made without a state counts as a failed check.
    /// </summary>
    public enum CheckingState
    {
        Error = 0,
        Warning = 1,
        OkWithMessage = 2,
        OK = 3,
    }
}
