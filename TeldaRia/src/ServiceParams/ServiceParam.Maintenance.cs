/*
 * Holds the settings for the maintenance plan service: how many backup days to keep and where
 * backups are written. The constructor sets up a weekly schedule on Friday at 20:00. Set and Log
 * extend the base versions for these two fields.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TeldaRia.ServiceParams
{
    /// <summary>
    /// Structure contenant les paramètres du service plan de maintenance.
    /// </summary>
    [DataContract]
    public class MaintenancePlanServiceParams : BaseServiceParams
    {
        /// <summary>
        /// Field initializers give one day of history and an empty path before the constructor
        /// runs.
        /// </summary>
        private int backupHistoryDay = 1;
        private string backupPath = string.Empty;

        [XmlElement("BackupHistoryDay")]
        [DataMember]
        public int BackupHistoryDay { get => backupHistoryDay; set => backupHistoryDay = value; }

        [XmlElement("BackupPath")]
        [DataMember]
        public string BackupPath { get => backupPath; set => backupPath = value; }

        public MaintenancePlanServiceParams()
        {
            // The actual timing comes from WeekRecurrenceDescription rather than from this
            // interval.
            RecurrenceInterval = -1;
            RecurrenceType = RecurrenceType.Weeks;
            ProtectionKeyServer = "192.168.0.106";
            // This relies on the base constructor having created WeekRecurrenceDescription,
            // because a base constructor always runs before this body.
            WeekRecurrenceDescription.Friday = true;
            WeekRecurrenceDescription.Hour = 20;
            WeekRecurrenceDescription.Minute = 0;
            BackupHistoryDay = 1;
        }

        public override void Log()
        {
            base.Log();
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"Chemin où sera bacul de la base de données : {BackupPath}");
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, $"Historiques backup des bases de données (0 tout supprimer) : {BackupHistoryDay}");
        }

        public override void Set(object newPrmO)
        {
            base.Set(newPrmO);
            if (newPrmO is MaintenancePlanServiceParams params2)
            {
                BackupHistoryDay = params2.BackupHistoryDay;
                BackupPath = params2.BackupPath;
            }
        }
    }
}
