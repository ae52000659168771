// Stand-in for Microsoft.Owin.Cors.CorsOptions (Microsoft.Owin.Cors, not served).
namespace Microsoft.Owin.Cors
{
    public class CorsOptions
    {
        /// <summary>Every origin, header and method is allowed.</summary>
        public static CorsOptions AllowAll => new CorsOptions { AllowAnyOrigin = true };

        public bool AllowAnyOrigin { get; set; }
    }
}
