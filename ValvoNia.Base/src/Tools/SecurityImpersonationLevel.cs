namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// The Win32 SECURITY_IMPERSONATION_LEVEL values that DuplicateToken takes.
    /// </summary>
    internal enum SecurityImpersonationLevel
    {
        SecurityAnonymous = 0,
        SecurityIdentification = 1,
        SecurityImpersonation = 2,
        SecurityDelegation = 3
    }
}
