namespace NormeLin.Base.Lock
{
    /// <summary>
    /// The button the user chose in the lock prompt.
    /// </summary>
    public enum LockMessageResult
    {
        Ok,
        Abort,
        Cancel,
        Retry,
        Ignore
    }
}
