// Stand-in for System.Web.Http.SelfHost.HttpSelfHostConfiguration (Microsoft.AspNet.WebApi.SelfHost, not served).
using System.ServiceModel.Channels;
using System.Web.Http.SelfHost.Channels;

namespace System.Web.Http.SelfHost
{
    /// <summary>The configuration of a self-hosted Web API server: the served HttpConfiguration and the address it listens on.</summary>
    public class HttpSelfHostConfiguration : HttpConfiguration
    {
        public HttpSelfHostConfiguration(string baseAddress) : this(new Uri(baseAddress, UriKind.RelativeOrAbsolute))
        {
        }

        public HttpSelfHostConfiguration(Uri baseAddress) : base(new HttpRouteCollection(baseAddress.AbsolutePath))
        {
            BaseAddress = baseAddress;
        }

        public Uri BaseAddress { get; private set; }

        /// <summary>The binding's limits and client credential type (023's interface service sets them); the stand-in keeps them.</summary>
        public long MaxBufferSize { get; set; } = 65536;

        public long MaxReceivedMessageSize { get; set; } = 65536;

        public System.ServiceModel.HttpClientCredentialType ClientCredentialType { get; set; }

        /// <summary>Lets a configuration set the binding (its security mode) before the server opens.</summary>
        protected virtual BindingParameterCollection OnConfigureBinding(HttpBinding httpBinding)
        {
            return new BindingParameterCollection();
        }

        internal BindingParameterCollection ConfigureBinding(HttpBinding httpBinding)
        {
            return OnConfigureBinding(httpBinding);
        }
    }
}
