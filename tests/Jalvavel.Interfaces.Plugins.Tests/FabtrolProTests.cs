using System;
using System.IO;
using System.Reflection;
using Jalvavel.Interfaces.FabtrolPro;
using Jalvavel.Interfaces.FabtrolPro.Job;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.FabtrolPro.Job (077): the job import is tested in FabtrolProJobImportTests. Here: the connector the import signs in to FabTrol Pro with (the FabTrol Pro library is a stand-in that reads the
    // connection the connector writes and opens it; no server answers at 127.0.0.1) and the import's options screen.
    public class FabtrolProTests
    {
        [Fact]
        public void The_connector_writes_the_connection_for_the_start_only_and_a_server_that_does_not_answer_refuses_the_sign_in()
        {
            var options = new ImportOptions { Server = "127.0.0.1", ServerIntegretedSecurity = false, ServerUserName = "sa", ServerPassword = "pw" };

            using (var connector = new FabtrolProConnector(options.GetFabtrolConnectionInfo()))
            {
                string file = File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                Assert.DoesNotContain("Server name", file);
                Assert.DoesNotContain("CajunEntities", file);

                var error = Assert.Throws<FabtrolProConnectorException>(() => connector.Login("user", "password"));
                Assert.NotNull(error.InnerException);
            }
        }

        [Fact]
        public void The_options_screen_stops_at_the_hidden_texts_of_its_DSTV_options()
        {
            // 111's DstvOptionsControl builds its grid (038's SP_DataGridView), then reads its own texts: hidden strings (ResourceStrings).
            Exception error = Assert.Throws<TargetInvocationException>(() => new FormImportOptionsManager(new ImportOptions(), false)).InnerException;
            Assert.IsType<TypeInitializationException>(error);
            Assert.Contains("ResourceStrings", error.StackTrace);
            Assert.Contains("DstvOptionsControl", error.StackTrace);
        }
    }
}
