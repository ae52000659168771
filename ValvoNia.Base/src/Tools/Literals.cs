namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// The Windows names of the built-in service accounts that Impersonation logs on as.
    /// </summary>
    internal static class Literals
    {
        public const string Domain = "NT AUTHORITY";

        public const string LOCAL_SERVICE = "LOCAL SERVICE";

        public const string NETWORK_SERVICE = "NETWORK SERVICE";
    }
}
