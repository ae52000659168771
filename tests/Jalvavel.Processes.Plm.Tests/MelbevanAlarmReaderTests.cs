using System.Collections.Generic;
using System.Data;
using Jalvavel.Processes.Plm.Melbevan;
using NormeLin.Plm.Ws;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class MelbevanAlarmReaderTests
    {
        private static Ws_Row Workstation(int brand)
        {
            var table = new DataTable();
            table.Columns.Add("WS_ID", typeof(int));
            table.Columns.Add("WS_NAM", typeof(string));
            table.Columns.Add("WS_IP_ADDRESS", typeof(string));
            table.Columns.Add("WS_BRAND", typeof(int));
            var row = new Ws_Row(table);
            row["WS_ID"] = 7;
            row.WS_NAM = "Saw7";
            row.WS_IP_ADDRESS = "127.0.0.1";
            row.WS_BRAND = brand;
            return row;
        }

        [Fact]
        public void Run_ReadsOnlyItsOwnMakeAndReportsNoAlarmWhenTheControlDoesNotAnswer()
        {
            // The interface service's alarm collection for one workstation: a machine of another make is refused;
            // the make's own machine is asked on its control (MT_CLIENT, absent here), so the run completes with no alarm.
            foreach (var (brand, expected) in new[] { (17, "Saw7[127.0.0.1] this workstation is not telsazo machine."),
                                                      (0, "Saw7[127.0.0.1] not started or connection failed.") })
            {
                using (var reader = new MelbevanAlarmReader())
                {
                    var messages = new List<string>();
                    var completed = false;
                    reader.Log += (sender, e) => messages.Add(e.Message);
                    reader.Completed += (sender, e) => completed = true;

                    var result = reader.Run(new MelbevanAlarmReaderArgs { WsRow = Workstation(brand) });

                    Assert.True(completed);
                    Assert.Null(result.Alarm);
                    Assert.Contains(expected, messages);
                }
            }
        }
    }
}
