using System.IO;
using Jalvavel.Psr.Serialization;
using Xunit;

namespace Jalvavel.Psr.Tests
{
    public class PsrWorkstationTests
    {
        [Fact]
        public void WorkstationsOfAReportFileShowTheirBladeWarningAndStatus()
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<PSRFile><Version>9.0</Version><WsMonitorings>"
                    + "<WsMonitoringItem><Name>Saw 1</Name><WsItemStatus>Alarm</WsItemStatus><BladeLife>900</BladeLife><BladeAlarmLimit>85</BladeAlarmLimit><BladeMaxLife>1000</BladeMaxLife></WsMonitoringItem>"
                    + "<WsMonitoringItem><Name>Saw 2</Name><Status>Stopped</Status><BladeLife>1000</BladeLife><BladeAlarmLimit>85</BladeAlarmLimit><BladeMaxLife>1000</BladeMaxLife></WsMonitoringItem>"
                    + "<WsMonitoringItem><Name>Saw 3</Name><BladeLife>850</BladeLife><BladeAlarmLimit>85</BladeAlarmLimit><BladeMaxLife>1000</BladeMaxLife></WsMonitoringItem>"
                    + "</WsMonitorings></PSRFile>");
                bool isFormatValid = false;
                var ws = PsrSerializer.Open(path, ref isFormatValid).WsMonitorings;

                Assert.Equal(new[] { "Orange", "Red", "Green" }, ws.ConvertAll(w => w.BladeLifeWarning).ToArray());
                Assert.Equal(new[] { "Alarm", "Stopped", "Unknow" }, ws.ConvertAll(w => w.Status).ToArray());
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
