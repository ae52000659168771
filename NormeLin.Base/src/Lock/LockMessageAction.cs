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
        AbortRetryIgnore,
        // Names of another version that Jalvavel.Forms.Data's SpFormRibbonDroitManager (143) reads: aliases of the members above.
        OK = Ok,
        Retry_Cancel = RetryCancel,
        Abort_Retry_Ignore = AbortRetryIgnore,
        /// <summary>Cancel, retry or ignore (another version, SpFormRibbonDroitManager); no member above means it: own value (chosen).</summary>
        Cancel_Retry_Ignore = 4
    }
}
