// Stand-in for System.Web.Http.SelfHost.Channels.HttpBinding (Microsoft.AspNet.WebApi.SelfHost, not served).
namespace System.Web.Http.SelfHost.Channels
{
    /// <summary>The binding the self-host server listens with; its security mode chooses http or https.</summary>
    public class HttpBinding
    {
        public HttpBinding()
        {
            Security = new HttpBindingSecurity();
        }

        public HttpBindingSecurity Security { get; private set; }
    }
}
