// Stand-in for System.Web.Http.SelfHost.Channels.HttpBindingSecurity (Microsoft.AspNet.WebApi.SelfHost, not served).
namespace System.Web.Http.SelfHost.Channels
{
    public sealed class HttpBindingSecurity
    {
        public HttpBindingSecurityMode Mode { get; set; }
    }
}
