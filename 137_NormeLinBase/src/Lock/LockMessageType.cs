namespace NormeLin.Base.Lock
{
    /// <summary>
    /// Severity of the lock prompt.
    /// </summary>
    public enum LockMessageType
    {
        Error, 
        Warning
    }
}
