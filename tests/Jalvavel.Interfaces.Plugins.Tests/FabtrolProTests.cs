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
        public void The_options_screen_stops_at_the_grid_filter_text_of_its_DSTV_options()
        {
            // 111's DstvOptionsControl holds 038's SP_DataGridView, whose filter button reads 038's Resources.Filter (did not come).
            Exception error = Assert.Throws<TargetInvocationException>(() => new FormImportOptionsManager(new ImportOptions(), false)).InnerException;
            Assert.Contains("Resources.Filter", Assert.IsType<NotSupportedException>(error).Message);
        }
    }
}
