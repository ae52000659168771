namespace ValvoNia.UI.Cad
{
    /// <summary>
    /// Format strings of numbers.
    /// </summary>
    public static class Formatter
    {
        /// <summary>
        /// A number written in hexadecimal.
        /// </summary>
        public const string N_HEX = "X";
    }
}
