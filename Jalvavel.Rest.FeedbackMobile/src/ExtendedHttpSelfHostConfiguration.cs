/*
 * Configures a self-hosted Web API so that an HTTPS base address gets transport security on its
 * binding, while any other address keeps the binding settings from the base configuration.
 */
using System;
using System.ServiceModel.Channels;
using System.Web.Http.SelfHost;
using System.Web.Http.SelfHost.Channels;

namespace Jalvavel.Rest.FeedbackMobile
{
    public class ExtendedHttpSelfHostConfiguration : HttpSelfHostConfiguration
    {
        public ExtendedHttpSelfHostConfiguration(string baseAddress) : base(baseAddress)
        { }

        public ExtendedHttpSelfHostConfiguration(Uri baseAddress) : base(baseAddress)
        { }

        protected override BindingParameterCollection OnConfigureBinding(HttpBinding httpBinding)
        {
            if (this.BaseAddress.ToString().ToLower().Contains("https:"))
            {
                httpBinding.Security.Mode = HttpBindingSecurityMode.Transport;
            }
            return base.OnConfigureBinding(httpBinding);
        }
    }
}
