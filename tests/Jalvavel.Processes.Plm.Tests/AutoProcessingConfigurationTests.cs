using System.Collections.Generic;
using Jalvavel.Processes.Plm.AutoProcessing;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class AutoProcessingConfigurationTests
    {
        [Fact]
        public void Serialize_GivesTheXmlOfTheConfiguredProcessings()
        {
            var configuration = new AutoProcessingConfiguration { List = new List<ProcessingObject> { new ProcessingObject { Id = 3 } } };

            var xml = AutoProcessingConfiguration.Serialize(configuration);

            Assert.NotNull(xml);
            Assert.Contains("<Processing Id=\"3\"", xml);
        }
    }
}
