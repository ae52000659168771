namespace ValvoNia.UI
{
    /// <summary>
    /// Short helpers of the UI library.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// The translation of a word key, from the word service of ValvoNia.Base.
        /// </summary>
        public static string T(string key)
        {
            return ValvoNia.Base.Traduction.TradWord(key);
        }
    }
}
