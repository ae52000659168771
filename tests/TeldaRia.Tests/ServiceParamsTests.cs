using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using TeldaRia;
using TeldaRia.ServiceParams;
using Xunit;

namespace TeldaRiaTests
{
    public class ServiceParamsTests
    {
        [Fact]
        public void MaintenancePlanParams_WriteAndLoadThroughTheConfigurationFileFormat()
        {
            // The service writes and reads its parameter file with an XmlSerializer of its own params type.
            var written = new MaintenancePlanServiceParams { BackupPath = "/backups", BackupHistoryDay = 7 };
            written.WeekRecurrenceDescription.Tuesday = true;
            var xml = new XmlSerializer(typeof(MaintenancePlanServiceParams));
            var text = new StringWriter();
            xml.Serialize(text, written);

            var read = (MaintenancePlanServiceParams)xml.Deserialize(new StringReader(text.ToString()));

            Assert.Equal(RecurrenceType.Weeks, read.RecurrenceType);
            Assert.Equal("/backups", read.BackupPath);
            Assert.Equal(7, read.BackupHistoryDay);
            Assert.True(read.WeekRecurrenceDescription == written.WeekRecurrenceDescription);
            Assert.Equal("Hour: 20; Minute: 0; Monday: False; Tuesday: True; Wednesday: False; Thursday: False; Friday: True; Saturday: False; Sunday: False; ", read.ScheduleSummary);
        }

        [Fact]
        public void Set_FromBaseParamsCopiesTheSharedSettingsAndKeepsTheServiceOwnOnes()
        {
            var target = new MaintenancePlanServiceParams { BackupPath = "/keep", BackupHistoryDay = 3 };
            var source = new BaseServiceParams { RecurrenceType = RecurrenceType.Minutes, RecurrenceInterval = 15, DbName = "db2" };

            target.Set(source);
            target.Set(null);

            Assert.Equal(RecurrenceType.Minutes, target.RecurrenceType);
            Assert.Equal("Every 15 minutes", target.ScheduleSummary);
            Assert.Equal("db2", target.DbName);
            Assert.Equal("/keep", target.BackupPath);
            Assert.Equal(3, target.BackupHistoryDay);
        }

        [Fact]
        public void WeeklyParams_ReceivedWithoutTheWeekDescriptionGiveTheDefaultSchedule()
        {
            // A configuration sent over the service contract may leave out the week description;
            // the data contract serializer runs no constructor.
            var xml = "<BaseServiceParams xmlns=\"http://schemas.datacontract.org/2004/07/TeldaRia\"><RecurrenceType>Weeks</RecurrenceType></BaseServiceParams>";
            var serializer = new DataContractSerializer(typeof(BaseServiceParams));
            var read = (BaseServiceParams)serializer.ReadObject(XmlReader.Create(new StringReader(xml)));

            read.Log();

            Assert.Equal(RecurrenceType.Weeks, read.RecurrenceType);
            Assert.Equal("Hour: 0; Minute: 0; Monday: False; Tuesday: False; Wednesday: False; Thursday: False; Friday: False; Saturday: False; Sunday: False; ", read.ScheduleSummary);
        }

        [Fact]
        public void FeedbackParams_QuarantineOnceOnIsNotTurnedOffBySet()
        {
            var current = new FeedbackServiceParams { UseQuarantine = true };
            current.Set(new FeedbackServiceParams { ProxyUser = "proxy" });

            Assert.True(current.UseQuarantine);
            Assert.Equal("proxy", current.ProxyUser);
        }

        [Fact]
        public void Diagnostics_TheWorstItemGivesTheOverallStatus()
        {
            var diag = new ServiceDiagnostics();
            Assert.Equal(ServiceDiagnosticStatus.OK, diag.OveralStatus);

            diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, "Connection ok"));
            diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, "Software version does not match"));
            diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Warning, "Recurring"));

            Assert.Equal(ServiceDiagnosticStatus.Error, diag.OveralStatus);
        }
    }
}
