namespace GarteVia.API.Helper
{
    /// <summary>
    /// The signing keys Startup reads; no piece of this version holds them. Their values are those its sibling version
    /// (GarteVia.Cn.API's Startup) gives the same two keys: the Melbevan authorization server's and the SharePro one.
    /// </summary>
    public static class Security
    {
        public static string SecretKey => "PARTNER_SIGNING_KEY_PLACEHOLDER";

        public static string SharedCustomJwtKey => "SIGNING_KEY_PLACEHOLDER_AT_LEAST_32_BYTES_LONG";
    }
}
