using System;
using Jalvavel.Processes.Alridex.NotchTool.Macros;
using Jalvavel.Processes.Alridex.NotchTool.Serialization;
using Jalvavel.Processes.Alridex.NotchTool.Tools;
using Jalvavel.Processes.Plm.NotchTool;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    // The notch tool configuration (NotchTool): the tools and the macros they serve are written to XML (Config) and read back
    // into the macro tool lists that NotchToolProcess runs.
    public class NotchToolConfigTests
    {
        [Fact]
        public void AConfigReadBackGivesEachMacroItsTools()
        {
            var tool = new TriangularTool { Width = 20, Height = 10, ToolNumber = 3 };
            var config = new Config();
            config.Tools.Add(tool);
            config.Macros.Add(new Alridex.NotchTool.Serialization.MacroTools { Name = "MAC_NLF03", Tools = new[] { tool.Guid, Guid.NewGuid() } });

            MacroToolsList list = MacroToolsList.GetFromConfig(Config.Deserialize(Config.Serialize(config)));

            var macroTools = Assert.IsType<NLF03MacroTools>(Assert.Single(list));
            var read = Assert.IsType<TriangularTool>(Assert.Single(macroTools));
            Assert.Equal(tool.Guid, read.Guid);
            Assert.Equal(3, read.ToolNumber);
            Assert.Equal(45, read.GetAngle(), 6);
        }

        [Fact]
        public void AMacroNamedTwiceInTheConfigGetsOneSetWithTheToolsOfBoth()
        {
            var first = new TriangularTool { Width = 20, Height = 10, ToolNumber = 3 };
            var second = new TriangularTool { Width = 30, Height = 15, ToolNumber = 4 };
            var config = new Config();
            config.Tools.Add(first);
            config.Tools.Add(second);
            config.Macros.Add(new Alridex.NotchTool.Serialization.MacroTools { Name = "MAC_NLF03", Tools = new[] { first.Guid } });
            config.Macros.Add(new Alridex.NotchTool.Serialization.MacroTools { Name = "MAC_NLF03", Tools = new[] { second.Guid } });

            MacroToolsList list = MacroToolsList.GetFromConfig(config);

            Assert.Equal(new[] { 3, 4 }, Assert.Single(list).ConvertAll(tool => tool.ToolNumber));
        }
    }
}
