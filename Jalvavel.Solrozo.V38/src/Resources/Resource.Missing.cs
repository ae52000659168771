namespace Jalvavel.Solrozo.V38.Resources
{
    /// <summary>
    /// The exporter's log texts and the nesting file's load key, of which no .resx came. Each text says what its name
    /// says; the key is the one the 3.10 library (014) loads its nesting files with.
    /// </summary>
    internal static class Resource
    {
        internal static string AgiRin0 => "Nesting file session error";

        internal static string AgiRinClose0 => "Nesting file save error";

        internal static string LoadLorsaza => "Loading nesting file: ";

        internal static string KeyStr => "Authentication-None";
    }
}
