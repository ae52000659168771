// Stand-in for Swashbuckle.Application.OAuth2SchemeBuilder (Swashbuckle.Core, not served): the OAuth2 security scheme's settings.
namespace Swashbuckle.Application
{
    public class OAuth2SchemeBuilder
    {
        internal string DescriptionText { get; private set; }

        internal string FlowName { get; private set; }

        internal string TokenUrlText { get; private set; }

        public OAuth2SchemeBuilder Description(string description)
        {
            DescriptionText = description;
            return this;
        }

        public OAuth2SchemeBuilder Flow(string flow)
        {
            FlowName = flow;
            return this;
        }

        public OAuth2SchemeBuilder TokenUrl(string tokenUrl)
        {
            TokenUrlText = tokenUrl;
            return this;
        }
    }
}
