namespace Jalvavel.Net
{
    /// <summary>
    /// Fixed addresses of outside web services.
    /// </summary>
    public static class PathConsts
    {
        /// <summary>
        /// The map services the address searches and routes open (Tools.Google, Tools.Bing).
        /// </summary>
        public static class Maps
        {
            public const string Google = "https://maps.google.com/maps";

            public const string Bing = "https://www.bing.com/maps";
        }
    }
}
