using System.ServiceModel;
using TeldaRia.Clients;
using Xunit;

namespace TeldaRiaTests
{
    public class ConfigurationClientTests
    {
        [Fact]
        public void EndpointOfADiscoveredService_IsRewrittenToTheServiceOfTheSameFolder()
        {
            var found = new EndpointAddress("http://srv:8001/SelbeRel/mDNS0");

            Assert.Equal("http://srv:8001/SelbeRel/SOLVEVANConfigurationService", ConfigurationClient.ToConfigEndpointAddress(found).Uri.ToString());
            Assert.Equal("http://srv:8001/SelbeRel/SOLVEVANVirtualMachineService", ConfigurationClient.ToServiceEndpointAddress(found).Uri.ToString());
        }
    }
}
