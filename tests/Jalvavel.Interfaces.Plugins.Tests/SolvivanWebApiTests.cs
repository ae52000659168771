using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using Jalvavel.Interfaces.Solvivan.PlmWebApiAct;
using Jalvavel.Interfaces.Solvivan.WebApi;
using Jalvavel.Pni;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Solvivan's web API (link type 16): the link with its controller, the options and their screen, and the PLM
    // actions behind the controller's router.
    public class SolvivanWebApiTests
    {
        [Fact]
        public void The_options_screen_shows_the_web_api_options_flags_and_offers_the_part_export_formats()
        {
            var options = new PniWebApiOptions { ExportFormat = PartExportFormat.DSTV, ExportTooling = true, CreateWebLog = true };
            using (var manager = new FormOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Assert.Same(options, manager.Form.bsOptions.DataSource);
                Assert.True(manager.Form.cbExpTooling.Checked);
                Assert.True(manager.Form.chCreateWebLog.Checked);
                Assert.False(manager.Form.chkSendToProduction.Checked);
                Assert.Equal(Enum.GetValues(typeof(PartExportFormat)).Length, manager.Form.cbFormat.Items.Count);
            }
        }

        [Fact]
        public void The_simple_test_action_answers_its_input_and_refuses_a_command_without_parameters()
        {
            var command = new PlmWebApiStream { Command = "SIMPLETEST" };
            var input = new PlmWebApiParam();
            input.SetString("InputData", " hello ");
            command.InputParams.Add(input);

            Assert.True(new PlmActSimpleTest().ExecuteCommand(command));
            Assert.Equal(new[] { "SimpleTest", "InputData" }, command.OutputResults.ConvertAll(p => p.Name));
            Assert.Equal("hello", command.OutputResults[1].Value);

            Assert.False(new PlmActSimpleTest().ExecuteCommand(new PlmWebApiStream { Command = "SIMPLETEST" }));
        }
    
        [Fact]
        public void The_web_api_link_maps_its_controller_and_reads_a_pni_body_as_the_interface_service_hosts_it()
        {
            var api = Assert.IsAssignableFrom<ILinkWebApi>(PluginLoader.Load("Jalvavel.Interfaces.Solvivan", LinkType.WebApi));
            Assert.Equal(typeof(PniController), api.ControlerType);

            var config = new HttpConfiguration();
            api.MapRoutes(config.Routes);
            api.Configure(config);
            Assert.Equal("Pni/{action}", config.Routes["Pni"].RouteTemplate);

            const string xml = "<?xml version=\"1.0\"?><ProductionNestingIntegration />";
            using (var body = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                Assert.IsType<ProductionNestingIntegration>(config.Formatters.XmlFormatter.ReadFromStreamAsync(typeof(ProductionNestingIntegration), body, null, null).Result);
            }
        }

        [Fact]
        public void The_controller_runs_a_plm_command_through_the_task_queue_and_answers_the_routers_reply()
        {
            var command = PlmWebApiHelper.CreateBasicRetVal("SimpleTest", 1);
            command.InputParams[0].SetString("InputData", "hello");

            HttpResponseMessage response = new PniController().PlmExecuteWebApiImmediate(command, 10);
            PlmWebApiStream reply = new PlmWebApiStreamSerializer().Deserialize(response.Content.ReadAsStringAsync().Result);

            // The action answered; the router then writes the web data log, whose database connection has no settings here
            // (its connection string needs the program's hidden strings), so it ends the reply as an error with that failure's text.
            Assert.Equal("SIMPLETEST", reply.Command);
            Assert.Equal(PlmWebApiStream.ErrorStatusType.Error, reply.ErrorStatus);
            Assert.Contains("The type initializer for 'Table' threw", reply.ErrorStatusDescription);
        }

        [Fact]
        public void The_router_ends_an_answered_command_as_ok_and_an_unknown_one_as_an_error()
        {
            var command = PlmWebApiHelper.CreateBasicRetVal("simpletest", 1);
            command.InputParams[0].SetString("InputData", "hello");
            using (var router = new PlmWebApiActMainRouter(command, false))
            {
                router.Execute();
            }
            Assert.Equal(PlmWebApiStream.ErrorStatusType.Ok, command.ErrorStatus);
            Assert.Equal("hello", command.HasOutputParam("InputData").Value);

            var unknown = PlmWebApiHelper.CreateBasicRetVal("NOSUCHCOMMAND", 0);
            using (var router = new PlmWebApiActMainRouter(unknown, false))
            {
                router.Execute();
            }
            Assert.Equal(PlmWebApiStream.ErrorStatusType.Error, unknown.ErrorStatus);
            Assert.Equal("Unrecognized command", unknown.ErrorStatusDescription);
        }
    }
}
