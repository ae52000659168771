namespace Jalvavel.Single.Constants;

/// <summary>
/// Names of the settings files. The encrypted key file of production came blank, as the keys did,
/// so adding it fails at run time.
/// </summary>
public static class JsonFileNames
{
    public static string ECCEncryptionKey => string.Empty;
}
