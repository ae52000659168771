namespace NormeLin.Base.Lock
{
    /// <summary>
    /// Sets which buttons the lock prompt offers.
    /// </summary>
    public enum LockMessageAction
    {
        Ok, 
        RetryCancel,
        AbortIgnore,
        AbortRetryIgnore
    }
}
