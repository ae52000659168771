namespace ValvoNia.Base.Tools.ACL
{
    /// <summary>
    /// Whether an access control entry grants or refuses its rights.
    /// </summary>
    public enum AceType
    {
        AccessAllowed,
        AccessDenied
    }
}
