namespace Jalvavel.Single.Constants;

/// <summary>
/// Encrypted values of the backend's users. They came blank, as the keys did.
/// </summary>
public static class BackendUserKeys
{
    public static string BackendSpDomainNameEncrypted => string.Empty;
    public static string DefaultBackendSpAdminPasswordHashEncrypted => string.Empty;
    public static string RecoveryBackendSpAdminPasswordHashEncrypted => string.Empty;
    public static string BackendSpDomainUserPasswordHashEncrypted => string.Empty;
    public static string DefaultBackendTeldaRiaPasswordHashEncrypted => string.Empty;
}
