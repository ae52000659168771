namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// The translation keys of UserPropertyMapping's checks; no part holds the class. Each key is its own name
    /// (TradWord shows an untranslated key in capitals).
    /// </summary>
    internal static class WordTrad
    {
        internal const string ParamsNotGoodLength2 = "ParamsNotGoodLength2";
        internal const string MustNotBeEmpty = "MustNotBeEmpty";
    }
}
