namespace NormeLin.Base.Lock
{
    /// <summary>
    /// Severity of the lock prompt.
    /// </summary>
    public enum LockMessageType
    {
        Error, 
        Warning,
        // Names of another version that SpFormRibbonDroitManager (143) reads: a failed action is an error,
        // a refused access (a lock held elsewhere) a warning, as LockFonction and LockRequete raise them.
        ActionError = Error,
        AccessError = Warning
    }
}
