namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// A Windows built-in account to impersonate.
    /// </summary>
    public enum BuiltinUser
    {
        None,
        LocalService,
        NetworkService
    }
}
