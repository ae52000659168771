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
        Ignore,
        /// <summary>No button chosen (the prompt was not answered); treated as a cancel.</summary>
        None,
        /// <summary>Name of another version (SpFormRibbonDroitManager, 143): alias of Ok.</summary>
        OK = Ok
    }
}
