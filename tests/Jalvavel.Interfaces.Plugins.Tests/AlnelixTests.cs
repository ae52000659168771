using System.IO;
using System.Xml.Serialization;
using Jalvavel.Interfaces.Alnelix.Base;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Alnelix builds without its link classes: its job export and project import stand on options
    // that are not in the build yet (156's BeltaDexFileProcessOptions, the options screen's ConnectionOptionsControl,
    // the SQL Server connection of its data factories), so the loader finds nothing in it. What is in is the
    // connection setting those options carry to the production database; its password goes through ValvoNia.Single's
    // cipher, whose key did not come (it throws), so the setting is read here without one.
    public class AlnelixTests
    {
        [Fact]
        public void The_connection_setting_read_from_the_options_xml_names_the_server_and_database_trimmed()
        {
            const string xml = "<ConnectionOptions Name=\"Prod\"><Server> SRV01 </Server><Database>PLM </Database><User>sa</User><IntegratedSecurity>true</IntegratedSecurity></ConnectionOptions>";

            var connection = (ConnectionOptions)new XmlSerializer(typeof(ConnectionOptions)).Deserialize(new StringReader(xml));

            Assert.Equal("Prod", connection.Name);
            Assert.True(connection.IntegratedSecurity);
            Assert.Equal("SRV01\\PLM", connection.ToDbString());
            Assert.Equal(string.Empty, new ConnectionOptions { Server = "SRV01" }.ToDbString());
        }
    }
}
