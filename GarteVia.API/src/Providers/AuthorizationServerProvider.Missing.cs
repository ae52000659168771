namespace GarteVia.API.Providers
{
    /// <summary>
    /// The Melbevan authorization server whose tokens Startup also takes; only its host name is named here. Its value is the host
    /// of the issuer that the sibling version (GarteVia.Cn.API's Startup) gives the Melbevan tokens.
    /// </summary>
    public static class AuthorizationServerProvider
    {
        public const string AuthorizationServerBaseName = "partner-issuer.example";
    }
}
