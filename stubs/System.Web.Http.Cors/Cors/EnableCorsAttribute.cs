// Stand-in for System.Web.Http.Cors.EnableCorsAttribute (Microsoft.AspNet.WebApi.Cors, not served).
namespace System.Web.Http.Cors
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class EnableCorsAttribute : Attribute, ICorsPolicyProvider
    {
        public EnableCorsAttribute(string origins, string headers, string methods)
        {
            AllowedOrigins = origins;
            AllowedHeaders = headers;
            AllowedMethods = methods;
        }

        public string AllowedOrigins { get; }

        public string AllowedHeaders { get; }

        public string AllowedMethods { get; }
    }
}
