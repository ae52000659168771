namespace ValvoNia.Macro
{
    /// <summary>
    /// The piece that the hidden strings of the DSTV converter are read through (no part holds it).
    /// It decodes nothing: it hands the hidden bytes on unchanged, as their Base64 text.
    /// </summary>
    internal static class MacroManager
    {
        public static string fwd(byte[] data, byte[] key) => System.Convert.ToBase64String(data);
    }
}
