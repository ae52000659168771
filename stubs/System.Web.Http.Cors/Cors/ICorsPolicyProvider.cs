// Stand-in for System.Web.Http.Cors.ICorsPolicyProvider (Microsoft.AspNet.WebApi.Cors, not served).
namespace System.Web.Http.Cors
{
    public interface ICorsPolicyProvider
    {
        string AllowedOrigins { get; }

        string AllowedHeaders { get; }

        string AllowedMethods { get; }
    }
}
