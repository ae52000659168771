using System.Collections.Generic;
using Jalvavel.Processes.Plm.Cutlite;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class CutliteSupervisorReaderTests
    {
        [Fact]
        public void Run_ReportsAStationThatDoesNotAnswerAsDisconnected()
        {
            // The Cutlite reading as the supervisor manager runs it (its Cutlite stations as WsArgs): no machine answers
            // here, so the station is logged and comes back in the result as disconnected, under its id.
            using (var reader = new CutliteSupervisorReader())
            {
                var errors = new List<string>();
                var completed = false;
                reader.Log += (sender, e) => errors.Add(e.Message);
                reader.Completed += (sender, e) => completed = true;

                var result = reader.Run(new CutliteSupervisorReaderArgs
                {
                    DicAlarmMsg = new Dictionary<string, string>(),
                    WsArgs = new[] { new CutliteSupervisorReaderWsArgs { WsId = 7, WsIpAddress = "127.0.0.1" } },
                });

                var item = Assert.Single(result.WsItems);
                Assert.Equal(7, item.WsId);
                Assert.Equal(WsItemStatus.DisconnectedWithNoError, item.WsItemStatus);
                Assert.True(completed);
                Assert.Contains(errors, m => m.Contains("CutliteSpGetPlanPunch : 7 "));
            }
        }
    }
}
