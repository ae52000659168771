// Stand-in for System.Web.Http.SelfHost.Channels.HttpBindingSecurityMode (Microsoft.AspNet.WebApi.SelfHost, not served).
namespace System.Web.Http.SelfHost.Channels
{
    public enum HttpBindingSecurityMode
    {
        None = 0,
        Transport = 1,
        TransportCredentialOnly = 2,
    }
}
