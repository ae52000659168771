using System;
using Jalvavel.Interfaces.Solvivan.PlmWebApiAct;
using Jalvavel.Interfaces.Solvivan.WebApi;
using Jalvavel.Pni;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Of Jalvavel.Interfaces.Solvivan's web API (link type 16) the options, their screen and the simple PLM actions are in; the link
    // class and its controller are out (other-version names), so the loader finds no web API link yet.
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
    }
}
