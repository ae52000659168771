using System;
using ElnoRa.Data.Alridex.Plan;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class TimeLineViewToolBarTests
    {
        [Fact]
        public void The_timeline_tool_bar_stops_at_its_hidden_resource_name_for_the_arrow_icons()
        {
            // Its designer reads Plan.Resources.Droite, whose resource manager is named through cx.dmd (hidden strings).
            var error = Assert.ThrowsAny<Exception>(() => new TimeLineViewToolBar());
            Assert.Contains("cx.dmd", error.StackTrace);
            Assert.Contains("Resources.get_Droite", error.StackTrace);
        }
    }
}
