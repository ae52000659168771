/*
 * Two plain data classes for alarms and messages: one pairs a description text with a flag, the
 * other holds a record's start and end dates, company, workstation, type codes and a description
 * object. Neither has logic beyond reading and writing fields, so nothing checks that EndDate
 * follows StartDate or that the ids exist.
 */
using ZalneBex.Enums.Analysis;
using System;


namespace Jalvavel.Logic.Objects.Analysis
{
    public class AlarmAndMessageDetailsItemDescription : IAlarmAndMessageItemDescription
    {
        private string description;
        private bool defaultDescription;

        /// <summary>
        /// There is no parameterless constructor, so both the text and the flag must be given when
        /// creating one; either can still be changed later through the setters.
        /// </summary>
        public AlarmAndMessageDetailsItemDescription( string description, bool defaultDescription )
        {
            this.description = description;
            this.defaultDescription = defaultDescription;
        }

        public string Description { get => description; set => description = value; }
        public bool DefaultDescription { get => defaultDescription; set => defaultDescription = value; }
    }

    public class AlarmAndMessageDetailsItem : IAlarmAndMessageDetailsItem
    {
        private int id;
        private DateTime startDate;
        private DateTime endDate;
        private int companyId;
        private int workstationId;
        private string workstationCnc;
        private AlarmMessageInfoType alarmMessageInfoType;
        private IAlarmAndMessageItemDescription alarmAndMessageItemDescription;
        private int type;
        private int number;


        public DateTime StartDate { get => startDate; set => startDate = value; }
        public DateTime EndDate { get => endDate; set => endDate = value; }
        /// <summary>
        /// Auto-property with no named backing field, unlike its neighbours; it reads 0 until set.
        /// </summary>
        public int Lifecycle { get; set; }
        public int CompanyId { get => companyId; set => companyId = value; }
        public int WorkstationId { get => workstationId; set => workstationId = value; }
        public string WorkstationCnc { get => workstationCnc; set => workstationCnc = value; }
        /// <summary>
        /// Property names differ from their fields: FeedbackDataType stores alarmMessageInfoType,
        /// DataTypeInfo stores type and DataTypeNumber stores number.
        /// </summary>
        public AlarmMessageInfoType FeedbackDataType { get => alarmMessageInfoType; set => alarmMessageInfoType = value; }
        public int DataTypeInfo { get => type; set => type = value; }
        public int DataTypeNumber { get => number; set => number = value; }
        public IAlarmAndMessageItemDescription Description { get => alarmAndMessageItemDescription; set => alarmAndMessageItemDescription = value; }

        public int Id { get => id; set => id = value; }
    }
}
