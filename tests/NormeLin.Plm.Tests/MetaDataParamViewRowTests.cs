using System;
using System.Reflection;
using NormeLin.Plm.MetaDataParamView;
using NormeLin.Plm.MetaDataParamView.Model;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class MetaDataParamViewRowTests
    {
        private static MetaDataParamView_Row Row(string type, string typeName, string value)
        {
            var parameter = new Parameter { Name = "P", Type = new ElementType { Name = typeName, Type = type }, Value = value };
            return (MetaDataParamView_Row)Activator.CreateInstance(typeof(MetaDataParamView_Row), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { null, parameter }, null);
        }

        [Fact]
        public void A_string_parameter_is_typed_as_string()
        {
            Assert.Equal("string", Row("string", null, "Note").Typ);
        }

        [Fact]
        public void An_enum_parameter_shows_its_default_item_text()
        {
            Assert.Equal("Painted", Row("enum", "Finish", "Painted").Val);
        }
    }
}
