namespace ValvoNia.Cad.Cam3D.ProfileItems
{
    /// <summary>
    /// Looks up the message key of a <see cref="Lang"/> entry. It decodes nothing: it hands the
    /// entry's key on as it is (the message texts did not come with the commit).
    /// </summary>
    internal static class NSMacros
    {
        public static string GetLanguageEnumKey(Lang key) => key.ToString();
    }
}
