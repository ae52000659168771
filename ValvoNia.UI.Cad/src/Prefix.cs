namespace ValvoNia.UI.Cad
{
    /// <summary>
    /// Characters put before a formatted value.
    /// </summary>
    public static class Prefix
    {
        /// <summary>
        /// The pound sign that starts a colour written as hexadecimal channels.
        /// </summary>
        public const string POUND = "#";
    }
}
