namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Looks up the localized text of a message key. The localized texts did not come with the
    /// commit, so the key itself is handed on as the text.
    /// </summary>
    internal static class StringLoc
    {
        public static string sp(string key) => key;
    }
}
