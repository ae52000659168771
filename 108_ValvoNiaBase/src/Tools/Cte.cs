namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Fixed texts of the tools.
    /// </summary>
    public static class Cte
    {
        public static class Shared
        {
            /// <summary>
            /// Separates the parts of an address.
            /// </summary>
            public const string CommaChar = ",";
        }
    }
}
