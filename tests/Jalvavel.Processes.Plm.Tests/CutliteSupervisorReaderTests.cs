using System.Collections.Generic;
using Jalvavel.Processes.Plm.Cutlite;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class CutliteSupervisorReaderTests
    {
        [Fact]
        public void Run_LeavesAStationThatDoesNotAnswerOutOfTheResult()
        {
            // The Cutlite reading as the supervisor manager runs it (its Cutlite stations as WsArgs): no machine answers
            // here, so the station is logged, left out of the result, and the run still completes with no result.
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

                Assert.Null(result);
                Assert.True(completed);
                Assert.Contains(errors, m => m.Contains("CutliteSpGetPlanPunch : 7 "));
            }
        }
    }
}
