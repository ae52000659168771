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

            /// <summary>
            /// Separates the stops of a route.
            /// </summary>
            public const string SeparatorChar = "~";
        }

        /// <summary>
        /// The parameters of a Google Maps address: the first one after "?", the others after "&amp;".
        /// </summary>
        public static class Google
        {
            public const string HostLanguageParamFormat = "{0}={1}";

            public const string RoutingSrcParamFormat = "&{0}={1}";

            public const string RoutingDstParamFormat = "&{0}={1}";
        }

        /// <summary>
        /// The parameters of a Bing Maps address: the first one after "?", the others after "&amp;".
        /// </summary>
        public static class Bing
        {
            public const string HostLanguageParamFormat = "{0}={1}";

            public const string RoutingParamFormat = "&{0}={1}";
        }
    }
}
