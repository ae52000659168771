namespace Jalvavel.Single.Constants;

/// <summary>
/// The keys of the encrypted settings and credentials. Like the secrets of ValvoNia.Single, they
/// came blank: the real keys are not in the tree, so decrypting with them fails at run time.
/// </summary>
public static class Keys
{
    public static byte[] EncryptedJsonFileKey64 => [];
    public static byte[] EncryptedBackendCredentialsKey64 => [];
}
