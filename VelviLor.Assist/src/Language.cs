namespace VelviLor.Assist
{
    /// <summary>
    /// The piece through which the entitlement pages read their hidden strings; their texts are not in
    /// the commit. It decodes nothing: it hands the key on unchanged.
    /// </summary>
    internal static class Language
    {
        internal static string get_lz(EID id) => id.ToString();
    }
}
