namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Why CreateProcessAsUserWrapper could not start a process in a user session.
    /// </summary>
    public enum ErrorCode
    {
        SessionNotActive,
        WTSQueryUserTokenFailed,
        WTSEnumerateSessionsFailed,
        CreateProcessFailed
    }
}
