using System.Collections.Generic;
using NormeLin.Plm.MetaDataParamView.Model;
using Xunit;

namespace NormeLin.Plm.Tests
{
    using Properties = NormeLin.Plm.MetaDataParamView.Model.Properties;

    public class MetaDataPropertiesSerializerTests
    {
        [Fact]
        public void A_saved_parameter_value_reads_back_from_its_text()
        {
            var saved = new Properties { PropertyList = new List<Property> { new Property { Name = "Thickness", Value = "12" } } };

            string text = Serializer.Serialize(saved);
            Properties read = Serializer.Deserialize<Properties>(text);

            Assert.NotNull(read);
            Assert.Equal("Thickness", read.PropertyList[0].Name);
            Assert.Equal("12", read.PropertyList[0].Value);
        }
    }
}
